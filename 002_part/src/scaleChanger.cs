/*
 * Changes its object's local scale by the same amount on every axis each frame at scaleSpeed,
 * clamped between scaleFloor and, if limitUpscale is set, scaleCeiling. At the ceiling it stops,
 * snaps back to the floor, or, with scaleUpDown in the real-time branch, turns around and loops
 * between both bounds. Awake saves the starting scale and flags, and OnEnable restores them, so
 * every enable replays the animation.
 */
using UnityEngine;

[System.Serializable]
public class scaleChanger : MonoBehaviour
{

		public bool scaleUp = true;
		public float scaleSpeed = 1;
		
		
		public bool limitUpscale;
		public float scaleCeiling = 1;
		
		public float scaleFloor;
		
		public bool allowScale = true;
		public float scaleAmountHolder;
		
		public bool scaleUpPop;
		public bool scaleUpDown;//infinite up down scale
		
		public bool scaleOnPause = true;
		
		private bool resetScaleUp;
		private bool resetAllowScale;

		private Vector3 originalScale = new Vector3(0, 0, 0);
		
		void Awake(){
			originalScale = transform.localScale;
			resetScaleUp = scaleUp;
			resetAllowScale = allowScale;
		}
		void OnEnable(){
			scaleUp = resetScaleUp;
			allowScale = resetAllowScale;
			transform.localScale = originalScale;
		}
	
		void Update(){
				// Real-time delta, so this branch keeps animating while Time.timeScale is zero.
				float myDT = Time.unscaledDeltaTime;
				
				// Records x before this frame's change; x stands for every axis because each step
				// changes all three equally.
				scaleAmountHolder = transform.localScale.x;
				
				if (allowScale && scaleOnPause)
				{
					if (scaleUp)
					transform.localScale += new Vector3 (scaleSpeed*myDT, scaleSpeed*myDT, scaleSpeed*myDT);
					// Shrinking subtracts only while x is zero or more, so x can dip below zero by
					// one step before the floor clamp below lifts it back.
					if (!scaleUp)
					if (transform.localScale.x >= 0)
					transform.localScale -= new Vector3 (scaleSpeed*myDT, scaleSpeed*myDT, scaleSpeed*myDT);
					
					if (limitUpscale)
					if (transform.localScale.x >= scaleCeiling)
					{

						transform.localScale = new Vector3 (scaleCeiling, scaleCeiling, scaleCeiling);
						if (scaleUpPop)
						transform.localScale = new Vector3 (scaleFloor, scaleFloor, scaleFloor);
						if (!scaleUpPop)
						allowScale = false;
						// Example: speed 1, floor 0.5, ceiling 1 grows from 0.5 to 1 in half a
						// second, shrinks back, and turns up again at the floor, repeating.
						if (scaleUpDown)
						{
								scaleUp = false;
								allowScale = true;
						}
					}

						
					if (transform.localScale.x < scaleFloor)
					{
						transform.localScale = new Vector3 (scaleFloor, scaleFloor, scaleFloor);
						if (scaleUpDown)
						scaleUp = true;
					}
				}
				
				// Same steps on scaled time, so they freeze while paused; in this branch reaching
				// the ceiling never reverses direction.
				if (allowScale && !scaleOnPause)
				{
					if (scaleUp)
					transform.localScale += new Vector3 (scaleSpeed*Time.deltaTime, scaleSpeed*Time.deltaTime, scaleSpeed*Time.deltaTime);
					if (!scaleUp)
					if (transform.localScale.x >= 0)
					transform.localScale -= new Vector3 (scaleSpeed*Time.deltaTime, scaleSpeed*Time.deltaTime, scaleSpeed*Time.deltaTime);
					
					if (limitUpscale)
					if (transform.localScale.x >= scaleCeiling)
					{

						transform.localScale = new Vector3 (scaleCeiling, scaleCeiling, scaleCeiling);
						if (scaleUpPop)
						transform.localScale = new Vector3 (scaleFloor, scaleFloor, scaleFloor);
						if (!scaleUpPop)
						allowScale = false;
					}

						
					if (transform.localScale.x < scaleFloor)
					transform.localScale = new Vector3 (scaleFloor, scaleFloor, scaleFloor);
					
				}

		}
}
