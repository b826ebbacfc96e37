/*
 * Keeps a static handle to itself and, at Start, loads one font resource per size bucket,
 * assigning it to every GUIStyle in that bucket. The resource names are chosen from Screen.height,
 * with Screen.width refining two of the bands. The tallest band is skipped on Android and in the
 * macOS editor. Because iFM is set in Awake but fonts are only set in Start, a style read before
 * Start still carries whatever font the Inspector gave it.
 */
using UnityEngine;

public class FontManager : MonoBehaviour 
{
	// =========
	// VARIABLES
	// =========
	public static FontManager iFM;
	
	public GUIStyle HugeFont_Center_White;				// ---> size 160
	
	public GUIStyle BigFont_Left_White;					// ---> size 32
	public GUIStyle BigFont_Left_Blue;					// ---> size 32
	public GUIStyle BigFont_Right_White;				// ---> size 32
	public GUIStyle BigFont_Centered_White;				// ---> size 32
	
	public GUIStyle SmallFont_Left_White;				// ---> size 25
	public GUIStyle SmallFont_Left_Black;				// ---> size 25
	
	public GUIStyle SmallFont_Centered_White;			// ---> size 25
	public GUIStyle SmallFont_Centered_Black;			// ---> size 25
	public GUIStyle SmallFont_Centered_Black_WhiteBG;	// ---> size 25
	public GUIStyle SmallFont_Centered_Black_BlackBG;	// ---> size 25
	
	public GUIStyle VerySmallFont_Left_White;			// ---> size 20
	public GUIStyle VerySmallFont_Centered_White;		// ---> size 20
	
	
	// ======================
	// UNITY MAIN FUNCTIONS
	// ======================
	void Awake() 
	{
		// Set in Awake so other scripts can reach this instance through iFM.
		iFM = this;
	}
	
	// =====
	// START 
	// =====	
	void Start () 
	{
		Debug.Log("Screen height: " 
					+ Screen.height 
					+ " Screen width: " 
					+ Screen.width);
		
		// MAKE VARIABLES FOR ASSIGNING
		string verysmall = "GillSansMTRegular20";				// ---> size 20
		string small = "GillSansMTRegular25";						// ---> size 25
		string big = "GillSansMTRegular32";							// ---> size 32
		string huge = "GillSansMTRegular160";						// --->  size 160
		
		// 2x iPad Retina, iPhone Retina 4
		if(Screen.height > 1136 && Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.OSXEditor)
		{
			verysmall 	= "GillSansMTRegular48";
			small 		= "GillSansMTRegular48";
			big 		= "GillSansMTRegular88";
			huge		= "GillSansMTRegular380";
		}
		
		// iPhone Retina 4
		else if(Screen.height > 950) 
		{
			small 			= "GillSansMTRegular25";
			huge			= "GillSansMTRegular160";
			
			if(Screen.width > 600)
				big		= "GillSansMTRegular32";
			else	
				big		= "GillSansMTRegular25";
		}
		
		// 2x iPad, iPhone Retina, iPhone 2
		else if(Screen.height <= 950 && Screen.height > 700)
		{
			verysmall		= "GillSansMTRegular18";
			small			= "GillSansMTRegular22";
			huge			= "GillSansMTRegular160";
			
			// 2x iPad
			if(Screen.width > 500)
				big			= "GillSansMTRegular25";
			else
			{
				small		= "GillSansMTRegular18";
				big			= "GillSansMTRegular22";
			}
		}
		
		// iPad, iPhone
		else if(Screen.height <= 700 && Screen.height > 500)
		{
			verysmall		= "GillSansMTRegular16";
			small			= "GillSansMTRegular18";
			big				= "GillSansMTRegular22";
			huge			= "GillSansMTRegular100";
		}
		
		// iPhone2
		else if(Screen.height <= 500)
		{
			verysmall		= "GillSansMTRegular14";
			small			= "GillSansMTRegular16";
			big				= "GillSansMTRegular18";
			huge			= "GillSansMTRegular88";
		}
		
		Debug.Log("Screen.height=" + Screen.height);
		
		// VERYSMALL WHITE FONTS (SIZE 20)
		VerySmallFont_Left_White.font	 				= Resources.Load(verysmall) as Font;
		VerySmallFont_Centered_White.font				= Resources.Load(verysmall) as Font;
		
		// SMALL WHITE AND BLACK FONTS (SIZE 25)
		SmallFont_Left_White.font 						= Resources.Load(small) as Font;
		SmallFont_Centered_White.font 					= Resources.Load(small) as Font;
		
		SmallFont_Centered_Black.font 					= Resources.Load(small) as Font;
		SmallFont_Left_Black.font 						= Resources.Load(small) as Font;
		
		SmallFont_Centered_Black_WhiteBG.font			= Resources.Load(small) as Font;
		
		SmallFont_Centered_Black_BlackBG.font			= Resources.Load(small) as Font;
		
		// BIG WHITE AND BLUE FONTS (SIZE 32)
		BigFont_Left_White.font 						= Resources.Load(big) as Font;
		BigFont_Left_Blue.font 							= Resources.Load(big) as Font;
		BigFont_Right_White.font 						= Resources.Load(big) as Font;
		BigFont_Centered_White.font						= Resources.Load(big) as Font;
		
		// HUGE CENTERED WHITE
		HugeFont_Center_White.font 						= Resources.Load(huge) as Font;
	}
}
