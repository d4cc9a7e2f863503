/*
 * Base for matchmaking searches: it holds the search properties and an OnlineManager owner for
 * subclasses, has empty Init and Update hooks, and its Dispose only suppresses finalization.
 */
using UnityEngine;
using System;

public class OnlineSearching : IDisposable {

	protected OnlineManager m_owner;

	protected SearchSessionProperties m_searchProperties;

	public OnlineSearching(SearchSessionProperties searchProperties)
	{
		m_searchProperties = searchProperties;
	}

	public virtual void Init()
	{
    }


	public virtual void Update()
	{
	}

	public virtual void Dispose()
	{
    GC.SuppressFinalize(this);

	}
	
}
