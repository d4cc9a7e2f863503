/*
 * After delayTime seconds of real time, takes over from firstScaleToDisable: it turns on its own
 * growth and switches the other component's allowScale off every frame. OnEnable restores both
 * flags captured in Awake and clears the delay count, so the handover repeats on each enable.
 */
using UnityEngine;

[System.Serializable]
public class scaleChangerDelay : MonoBehaviour
{
	
	public float delayTime = 1;
	private float delayCount;
	public scaleChanger firstScaleToDisable;
	
	public bool scaleUp = true;
	public float scaleSpeed = 1;
	public bool limitUpscale;
	public float scaleCeiling = 1;
	public bool allowScale;
	public float scaleAmountHolder;
	
	private bool resetAllowScale;
	private bool resetOtherAllowScale;

		void Awake(){
			resetAllowScale = allowScale;
			resetOtherAllowScale = firstScaleToDisable.allowScale;
		}
		void OnEnable(){
			allowScale = resetAllowScale;
			firstScaleToDisable.allowScale = resetOtherAllowScale;
			delayCount = 0;
		}
	
		void Update(){

			
			float myDT = Time.unscaledDeltaTime;
			
			scaleAmountHolder = transform.localScale.x;
			
			delayCount += myDT;
			if (delayCount > delayTime)
			{
				allowScale = true;
				firstScaleToDisable.allowScale = false;
			}
			
			
			if (allowScale)
				{
					if (scaleUp)
					transform.localScale += new Vector3 (scaleSpeed*myDT, scaleSpeed*myDT, scaleSpeed*myDT);
					if (!scaleUp)
					if (transform.localScale.x >= 0)
					transform.localScale -= new Vector3 (scaleSpeed*myDT, scaleSpeed*myDT, scaleSpeed*myDT);
					
					if (limitUpscale)
					if (transform.localScale.x >= scaleCeiling)
					{
						transform.localScale = new Vector3 (scaleCeiling, scaleCeiling, scaleCeiling);
						// The delay check above sets allowScale back to true every later frame, so
						// after this the scale is clamped and held at scaleCeiling.
						allowScale = false;
					}
				}

		}
}
