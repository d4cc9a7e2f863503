/*
 * Records which bot name sits in each player slot, treating the first half of the slots as the
 * left team and the second half as the right.
 */
using System;
using UnityEngine;

[Serializable]
public class SelectedBotNameHolder : MonoBehaviour
{
	public String[] botsInSlots;
	
	public void Start()
	{
		// The array size is fixed from Globals.numberOfPlayers at the moment Start runs.
		botsInSlots = new String[Globals.numberOfPlayers];
	}
	
	public void AddBot(int slot, String bot)
	{
		botsInSlots[slot] = bot;
	}
	
	public void RemoveBot(int slot)
	{
		botsInSlots[slot] = String.Empty;
	}
	
	public bool BotIsOnTeam(String bot, bool left)
	{
		return left ? BotOnLeftTeam(bot) : BotOnRightTeam(bot);
	}
	
	public bool BotOnLeftTeam(String bot)
	{
		// With 4 players this checks slots 0 and 1, and BotOnRightTeam checks 2 and 3; an odd
		// count puts the middle slot on the right.
		for(int i = 0; i < Globals.numberOfPlayers / 2; i++)
		{
			if(botsInSlots[i] == bot)
				return true;
		}
		return false;
	}
	
	public bool BotOnRightTeam(String bot)
	{
		for(int i = Globals.numberOfPlayers / 2; i < Globals.numberOfPlayers; i++)
		{
			if(botsInSlots[i] == bot)
				return true;
		}
		return false;
	}
}
