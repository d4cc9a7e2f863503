/*
 * Overrides downward navigation: when forwards or backwards is set, down picks forwards if the
 * slider is enabled and backwards otherwise, else the usual downItem.
 */
using System;
using UnityEngine;

[System.Serializable]
public class controlSelectMenuItem : menuItem
{
    public menuItem forwards;
    public menuItem backwards;
    public initialsSelector initials;
    public controllerSlider sliderScript;
    public countdownHandler countDownScript;
    public virtual void Start() 
    { 
    } 
	
	public override menuItem down (menuCursor cursor){
		if ( !forwards && !backwards ) return downItem; else 
		if ( sliderScript.isEnabled() ) return forwards; else return backwards;
	} 
}
