/*
 * Gives scenes a base class of empty virtual callbacks for online events such as hosting, joining,
 * search results, lobby readiness, players arriving or leaving and search cancelling being locked;
 * a scene overrides just the events it handles.
 */
using UnityEngine;

public class sceneListeners : MonoBehaviour 
{
    public virtual void OnlineStarted()
    {
    }
    
	public virtual void ShutdownComplete()
	{
	}
	
	public virtual void HostingFinished()
	{
	}
	
	public virtual void HostingCancelled()
	{
	}
	
	public virtual void FinishedJoining()
	{
	}

	public virtual void LeftSession()
	{

	}

	public virtual void SearchCancelled()
	{

	}
	
	public virtual void SearchResultsFound()
	{

	}

	public virtual void LobbyReadyToProceed()
	{
	
	}

    public virtual void LockedOut()
    {

    }

	public virtual void PlayerAdded()
	{

	}

	public virtual void PlayerRemoved()
	{

	}

    public virtual void DisableSearchCancelling()
    {

    }

    public virtual void ReenableSearchCancelling()
    {

    }
}
