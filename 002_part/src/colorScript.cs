/*
 * Colors a mesh, text mesh, sprite or camera background from the shared scheme in globalColors. By
 * default, SchemeColorFinder turns the scheme number, the item slot picked by RefreshWhichItem and
 * the lighter or darker flags into a texture coordinate, and UVStuff writes that coordinate into
 * the mesh UVs. With oldColorScript set, ColorScriptUpdate instead samples
 * globalColors.TextureColors each frame and sets colors through SetColor. That path adds rainbow
 * cycling, timed blends on a mode change and alpha overrides.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;

[Serializable]
public class colorScript : MonoBehaviour
{

	
	
	public ColorCategories ColorCategory = new ColorCategories();
	
	/// <summary>
	/// RefreshWhichItem checks these in order and the last true flag wins, so PlayerOne together
	/// with Walls gives item 6. CameraBg picks no item; it redirects output to the Camera
	/// background.
	/// </summary>
	public bool PlayerOne = true, PlayerTwo, PlayerThree, PlayerFour, Background, Walls, P1OverFloor, P2OverFloor, Stripes, CameraBg;
	

	public bool alphaOverride = false;
	public float myAlphaOverride = 1;
	public bool colorOverride = false;
	public Color colorToOverride; 
	
	public bool rainBow = false;
	
	float rainBowCount = 0;
	public float cycleSpeed = 1;
	
	/// <summary>
	/// Random.Range with int bounds excludes the top value, so nextItem falls in 1 to 9.
	/// </summary>
	int itemTotal = 9;
	int nextItem = 0;
	public float whichItem = 0;
	
	/// <summary>
	/// Boxed copy of whichItem taken in Start; ColorRefreshFunction restores whichItem from it.
	/// </summary>
	object whichItemRainbowHolder;
	
	float newColorCount = 0;
	
	bool canChangeColorMode = false;
	
	Color prevColor, newColor;
	
	public bool colorRefresh = false;
	public bool freezeable;
	public bool makeDarker, makeLessDark, makeLeastDark, makeDarkerGrad, makeLighter, makeLessLight, makeLeastLight, makeLighterGrad;
	
	sprite spriteScript;
	
	
	public bool testNewStuff = false;
	public Texture2D textureColors;
	
	public bool yPosHijack = false;
	public float yPosDiff = 0;
	
	float yPosGrad;
	
	float textureHeight = 8;
	/// <summary>
	/// SchemeColorFinder divides u into 16 scheme columns, each holding 8 item slots with a light
	/// half and a dark half.
	/// </summary>
	float textureWidth = 16;
	
	public bool forceColorChange = false;
	
	public bool oldColorScript = false;
	

	
	float schemeUnitWidth, splitSchemeUnit, splitSchemeUnitGrads, schemeLocation, innerSchemeLoc;
	float yPos, innerSchemeMod;
	
	
	public virtual void Awake()
	{
		spriteScript = (sprite)GetComponent(typeof(sprite));
	}
	public virtual void Start () 
	{
		nextItem = UnityEngine.Random.Range(1, (itemTotal + 1));
		
		RefreshWhichItem();
		
		whichItemRainbowHolder = whichItem;
		
		if (!oldColorScript)
			UVStuff();
		else
			ColorRefreshFunction();
	}
	
	public virtual void OnEnable()
	{
		// Makes the next Update reapply the UVs without a global mode change; the UV path clears
		// the flag afterwards.
		forceColorChange = true;
	}
	
	public virtual void Update ()
	{

		if (globalColors.ColorModeChange || forceColorChange)
		if (!oldColorScript)
		{
			UVStuff();
			
			forceColorChange = false;
		}
		
		if (oldColorScript)
			ColorScriptUpdate();

	}
	
	public virtual void SetVertexColors(Color color)
	{
		MeshFilter mesh = (MeshFilter)GetComponent(typeof(MeshFilter));
		
		if (mesh != null)
		{
			Color[] colors = new Color[mesh.mesh.vertices.Length];

			for (int i = 0; i < colors.Length; i++)
			{
				colors[i] = color;
			}
			
			mesh.mesh.colors = colors;
		}
	}
	
	/// <summary>
	/// With textureWidth 16, a scheme column is 0.0625 wide, an item slot 0.0078125 and a half slot
	/// 0.00390625. Scheme 3 with item 2 gives u = 2/16 + 1*0.0078125 = 0.1328125, plus 0.00390625
	/// for the darker variants.
	/// </summary>
	public virtual void SchemeColorFinder()
	{
		schemeUnitWidth = 1 / textureWidth;
		
		splitSchemeUnit = schemeUnitWidth / 8;
	
		splitSchemeUnitGrads = schemeUnitWidth / 16;

		schemeLocation = (globalColors.GetColor() - 1) / textureWidth;
		
		innerSchemeLoc = (whichItem - 1) * splitSchemeUnit;
		
		// v defaults to row 1. Lighter flags pick rows 0, 0.33 or 0.66 in the light half, and
		// darker flags pick the same rows in the dark half. Later checks win, and yPosHijack
		// overrides them all.
		yPos = 1;
		innerSchemeMod = 0;
		
		if (makeLighter)
			yPos = 0;
		if (makeLessLight)
			yPos = 0.33f;
		if (makeLeastLight)
			yPos = 0.66f;
		
		if (makeDarker)
		{
			yPos = 0;
			innerSchemeMod = splitSchemeUnitGrads;
		}
		if (makeLessDark)
		{
			yPos = 0.33f;
			innerSchemeMod = splitSchemeUnitGrads;	
		}
		if (makeLeastDark)
		{
			yPos = 0.66f;
			innerSchemeMod = splitSchemeUnitGrads;	
		}
		
		if (yPosHijack)
			yPos = yPosDiff;
		
		// Item 9 ignores the scheme: 0.00390625 * 255 = 0.99609375, which is the last half slot of
		// the texture.
		if (whichItem == 9)
		{
			schemeLocation = splitSchemeUnitGrads * 255;
			innerSchemeLoc = 0;
		}
	}
	
	/// <summary>
	/// All vertices share one u. With a gradient flag, each vertex keeps its v from the UVs the
	/// mesh had before this call, because mesh.uv is replaced only after the loop.
	/// </summary>
	public virtual void UVStuff()
	{
		RefreshWhichItem();
		
		SchemeColorFinder();
		
		if ((MeshFilter)GetComponent(typeof(MeshFilter)))
		{
			Mesh mesh = ((MeshFilter)GetComponent(typeof(MeshFilter))).mesh;
			Vector3[] vertices = mesh.vertices;
			Vector2[] uvs = new Vector2[vertices.Length];
			

		

			
			for (int i = 0; i < uvs.Length; i++) 
			{
				if (makeDarkerGrad) 
					innerSchemeMod = splitSchemeUnitGrads;
				
				if (!makeLighterGrad && !makeDarkerGrad)
					uvs[i] = new Vector2(schemeLocation + innerSchemeLoc + innerSchemeMod, (yPos));
				
				if (makeLighterGrad || makeDarkerGrad)
				{
					yPosGrad = mesh.uv[i].y;
					
					
					
					// Only the middle rows clamp. With yPos 0.33, makeLighterGrad raises any v
					// below 0.33 up to 0.33, and makeDarkerGrad lowers any v above it.
					if ((yPos != 1) && (yPos != 0))
					{
						if ((yPosGrad < yPos) && makeLighterGrad)
							yPosGrad = yPos;
						
						if ((yPosGrad > yPos) && makeDarkerGrad)
							yPosGrad = yPos;
					}
					
					
					uvs[i] = new Vector2(schemeLocation + innerSchemeLoc + innerSchemeMod, yPosGrad);
				}
				
					
			}
			
			mesh.uv = uvs;
		}
		
		if ((TextMesh)GetComponent(typeof(TextMesh)))
		{
			if (textureColors)
				GetComponent<Renderer>().material.color = textureColors.GetPixelBilinear(schemeLocation + innerSchemeLoc + innerSchemeMod, yPos);
		}
	}
	
	public virtual void RefreshWhichItem()
	{
		if (PlayerOne)
			whichItem = (1);
		if (PlayerTwo)
			whichItem = (2);
		if (PlayerThree)
			whichItem = (3);
		if (PlayerFour)
			whichItem = (4);
		if (Background)
			whichItem = (5);
		if (Walls)
			whichItem = (6);
		if (P1OverFloor)
			whichItem = (7);
		if (P2OverFloor)
			whichItem = (8);
		if (Stripes)
			whichItem = (9);
	}

	/// <summary>
	/// The sample is taken with whichItem as it is on entry; whichItem is reset from the Start copy
	/// only afterwards. Without globalColors.TextureColors, colorPixel stays null, and unboxing it
	/// to Color throws whenever the color is set from it.
	/// </summary>
	public virtual void ColorRefreshFunction()
	{
		
		SchemeColorFinder();
		
		object colorPixel = null;
		
		if (globalColors.TextureColors)
			colorPixel = globalColors.TextureColors.GetPixelBilinear(schemeLocation + innerSchemeLoc + innerSchemeMod, yPos);
		

		whichItem = RuntimeServices.UnboxSingle(whichItemRainbowHolder);
		
		if (!CameraBg)
		{
		if (!colorOverride)
			SetColor((Color)colorPixel);
		
		if (colorOverride)
			SetColor(colorToOverride);
		}
		
		if (!CameraBg)
		{
		// Without makeDarker or makeLighter, the alpha goes through SetColor so sprites get it
		// too. Otherwise it is written straight to the Renderer material, because SetColor would
		// scale the channels again.
		if (alphaOverride)
		{
			if (alphaOverride && !makeDarker && !makeLighter)
			{
				Color newColor = GetColor();
				
				newColor.a = myAlphaOverride;
				
				SetColor(newColor);
			}
				
			else
			{
				Color alphaColor = GetComponent<Renderer>().material.color;
				alphaColor.a = myAlphaOverride;
				GetComponent<Renderer>().material.color = alphaColor;
			}
		}
		}
	}
	
	/// <summary>
	/// At cycleSpeed 1, each blend to nextItem lasts about one second. Then nextItem becomes
	/// whichItem and a new target is drawn. Freezeable scripts use scaled time, so they stop when
	/// Time.timeScale is 0.
	/// </summary>
	public virtual void RainBow()
	{
		if (!freezeable)
			rainBowCount = rainBowCount + (1 * cycleSpeed * Time.unscaledDeltaTime);
		else
			rainBowCount = rainBowCount + (1 * cycleSpeed * Time.deltaTime);
		if (rainBowCount > 1)
		{
			rainBowCount = 0;
			
			whichItem = nextItem;
			
			nextItem = UnityEngine.Random.Range(1, (itemTotal + 1));
		}
		
		if (!CameraBg)
			SetColor(Color.Lerp(globalColors.ColorArray[globalColors.GetColor(), (int)whichItem], globalColors.ColorArray[globalColors.GetColor(), nextItem], rainBowCount));
		else
			GetComponent<Camera>().backgroundColor = Color.Lerp(
			globalColors.ColorArray[globalColors.GetColor(), (int)whichItem], 
			globalColors.ColorArray[globalColors.GetColor(), nextItem], rainBowCount);

	}
	
	/// <summary>
	/// At NewColorSpeed 1 the count passes 1 after about 0.12 seconds. Color.Lerp clamps t, so the
	/// last frame shows newColor exactly.
	/// </summary>
	public virtual void ColorModeChangeFunction()
	{
		if (!freezeable)
			newColorCount = newColorCount + (8.6f * globalColors.NewColorSpeed * Time.unscaledDeltaTime);
		else
			newColorCount = newColorCount + (8.6f * globalColors.NewColorSpeed * Time.deltaTime);
		
		if (!CameraBg)
			SetColor(Color.Lerp(prevColor, newColor, newColorCount));
		else
			GetComponent<Camera>().backgroundColor = Color.Lerp(prevColor, newColor, newColorCount);
		

		if (newColorCount > 1)
		{
			newColorCount = 0;
			canChangeColorMode = false;
		}
	}

	public virtual void SetAlpha(float alphaToSet)
	{
		myAlphaOverride = alphaToSet;
		
		ColorRefreshFunction();
	}
	
	/// <summary>
	/// makeDarker scales the strictly largest channel by 0.55 and the others by 0.35, so (0.8, 0.4,
	/// 0.2) gives (0.44, 0.14, 0.07). makeLighter doubles the largest channel and any channel equal
	/// to the next largest, so (0.4, 0.3, 0.1) gives (0.8, 0.6, 0.1), with no clamping.
	/// </summary>
	public virtual void SetColor(Color newColor)
	{
		if (makeDarker)
		{
			Color holder = new Color(newColor.r,newColor.g, newColor.b);
			
			if (holder.r > holder.g && holder.r > holder.b)
				newColor.r = newColor.r * 0.55f;
			else
				newColor.r = newColor.r * 0.35f;
			if (holder.g > holder.r && holder.g > holder.b)
				newColor.g = newColor.g * 0.55f;
			else
				newColor.g = newColor.g * 0.35f;
			if (holder.b > holder.g && holder.b > holder.r)
				newColor.b = newColor.b * 0.55f;
			else
				newColor.b = newColor.b * 0.35f;
			
		}
		
		if (makeLighter)
		{
			Color holder = new Color(newColor.r,newColor.g, newColor.b);
			
			float moreLightVal = 2;
			float lessLightVal = 2;

			float maxVal;
			
			float maxValNonMax = 0;
			
			maxVal = Mathf.Max(holder.r, holder.g, holder.b);
			
			if (holder.r == maxVal)
			{
				newColor.r = newColor.r * moreLightVal;
				
				maxValNonMax = Mathf.Max(holder.g, holder.b);
			}
			
			if (holder.g == maxVal)
			{
				newColor.g = newColor.g * moreLightVal;
				
				maxValNonMax = Mathf.Max(holder.r, holder.b);
			}
			
			if (holder.b == maxVal)
			{
				newColor.b = newColor.b * moreLightVal;
				
				maxValNonMax = Mathf.Max(holder.g, holder.r);
			}
			

			
			if (holder.r == maxValNonMax)
				newColor.r = newColor.r * lessLightVal;
			
			if (holder.g == maxValNonMax)
				newColor.g = newColor.g * lessLightVal;

			if (holder.b == maxValNonMax)
				newColor.b = newColor.b * lessLightVal;
			
		}
		
		
		if (spriteScript)
		{
			spriteScript.SetColor(newColor);
		}
		else
		{
			GetComponent<Renderer>().material.color = newColor;
		}

		
	}
	
	public virtual Color GetColor ()
	{
		if (!spriteScript)
		{
			return GetComponent<Renderer>().material.color;
		}
		else
		{
			return spriteScript.color;
		}
	}
	
	/// <summary>
	/// On a mode change, this stores the current color and the fresh sample, then arms the blend
	/// that ColorModeChangeFunction runs over later frames. Alpha is applied last so it holds over
	/// this frame's color writes.
	/// </summary>
	public virtual void ColorScriptUpdate ()
	{
		SchemeColorFinder();
		
		object colorPixel = null;
	
		if (globalColors.TextureColors)
			colorPixel = globalColors.TextureColors.GetPixelBilinear(schemeLocation + innerSchemeLoc + innerSchemeMod, yPos);
		
		if (colorRefresh)
		{
			ColorRefreshFunction();
			 
			colorRefresh = false;
		}
		
		if (rainBow)
		{
			RainBow();
			
		}
		if (globalColors.ColorModeChange && !colorOverride)
		{
			if (!CameraBg)
			{
				prevColor = GetColor();
			
				newColor = (Color)colorPixel;
			}
			
			if (CameraBg)
			{
				prevColor = GetComponent<Camera>().backgroundColor;
			
				newColor = (Color)colorPixel;
			}
			canChangeColorMode = true;
			
		}
		
		if (canChangeColorMode)
		{
			ColorModeChangeFunction();
		}
		
		if (!CameraBg)
		if (alphaOverride)
			{
				if (alphaOverride && !makeDarker && !makeLighter)
				{
					Color newColor = GetColor();
					
					newColor.a = myAlphaOverride;
					
					SetColor(newColor);
				}
					
				else
				{
					Color alphaColor = GetComponent<Renderer>().material.color;
					alphaColor.a = myAlphaOverride;
					GetComponent<Renderer>().material.color = alphaColor;
				}
			}
		
		
	}
}
