/*
 * Draws a swipeable avatar picker using Unity's immediate-mode GUI. Each entry in
 * GameManager.iGM.Players is placed one screen width apart, shifted by the selected index and by a
 * horizontal animation offset, with a row of dots below for direct picking. FingerGestures drag
 * events add up in SwipeMoveX. Update copies that total into AnimateImageX while a drag is in
 * progress and eases it back toward zero otherwise. A drag that ends far enough, or passes one
 * full screen width, steps the selected index. OnEnable resets state and subscribes the handlers,
 * OnDisable unsubscribes them, and the green button passes the index to GameManager as either a
 * first selection or a reselection.
 */
using UnityEngine;
using System;

[System.Serializable]
public class SelectAvatarMenu{


	public Texture PixelBorder;
	public Texture GradedBox;
	public Texture BackTexture;
	public Texture GreenBox;
	public Texture SelectedDot;
	public Texture UnSelectedDot;

	/// <summary>
	/// Horizontal drag distance in pixels since the drag began, positive when the finger moves
	/// right; cleared when an accepted drag ends.
	/// </summary>
	private float SwipeMoveX;
	/// <summary>
	/// Pixel offset added to every avatar's x position, so a new selection slides in and then
	/// settles at zero.
	/// </summary>
	private float AnimateImageX;
	
	/// <summary>
	/// Index into GameManager.iGM.Players of the avatar shown in the centre slot; only SwipeLeft,
	/// SwipeRight and the dot buttons change it.
	/// </summary>
	private int currentlySelectAvatar;

    /// <summary>
    /// True only between an accepted drag begin and drag end; Update uses it to choose between
    /// following the finger and easing back.
    /// </summary>
    public bool isSwiping;
	public bool IsReSeleting;
    /// <summary>
    /// Compared against at drag end, so a flick shorter than 0.2 seconds needs less distance to
    /// change avatar.
    /// </summary>
    private float swipeStartTime;
	
	
	/// <summary>
	/// Each call adds the handlers again, so calling it twice without OnDisable in between would
	/// run every drag handler twice per event.
	/// </summary>
	public void OnEnable(){
		isSwiping = false;
		SwipeMoveX = 0;
		AnimateImageX = 0;
		currentlySelectAvatar = 0;
		
		FingerGestures.OnFingerDragBegin += FingerGestures_OnFingerDragBegin;
        FingerGestures.OnFingerDragMove += FingerGestures_OnFingerDragMove;
        FingerGestures.OnFingerDragEnd += FingerGestures_OnFingerDragEnd;
	}
	
	
	public void OnDisable()
	{
		FingerGestures.OnFingerDragBegin -= FingerGestures_OnFingerDragBegin;
        FingerGestures.OnFingerDragMove -= FingerGestures_OnFingerDragMove;
        FingerGestures.OnFingerDragEnd -= FingerGestures_OnFingerDragEnd;
   
	}
	
	public void OnGUI(){

        Graphics.DrawTexture(new Rect(0, 0, Screen.width, Screen.height),
            PixelBorder, 7, 7, 7, 7);
       
        Graphics.DrawTexture(new Rect(Screen.width * 0.01f, Screen.height * 0.01f, Screen.width * 0.97f, Screen.height * 0.1f),
            GradedBox, 16, 16, 16, 16);


	if(!IsReSeleting ){
        GUI.DrawTexture(new Rect(Screen.width * 0.71f, Screen.height * 0.01f, Screen.width * 0.28f, Screen.height * 0.105f), BackTexture);

        // noPopUp is tested first and && short-circuits, so while a popup is open the invisible
        // button is not created at all, though the back texture above is still drawn.
        if ((PopUpBuilder.pB.noPopUp && GUI.Button(new Rect(Screen.width * 0.71f, Screen.height * 0.01f, Screen.width * 0.28f, Screen.height * 0.105f), string.Empty, GuiStyleContainer.iGCM.backButton)))
        {
            GameManager.iGM.LogOut();
        }
	}
	    
        

        GUI.Label(new Rect(Screen.width * 0.01f, Screen.height * 0.01f, Screen.width * 0.97f, Screen.height * 0.1f), Localization.Text("Avatar-Select-Menu"), FontManager.iFM.BigFont_Centered_White);



        int numPlayer = 0;
        foreach (Player enumPlayer in GameManager.iGM.Players)
        {

            // Slot n starts (n - selected) screen widths from the left; with 3 players, selected
            // index 1 and no offset, player 0 is one width off-screen left, player 1 is on screen
            // and player 2 is one width off-screen right.
            Graphics.DrawTexture(new Rect(Screen.width * (numPlayer - currentlySelectAvatar) + Screen.width * 0.01f + AnimateImageX, Screen.height * 0.115f, Screen.width * 0.97f, Screen.height * 0.71f),
                GradedBox, 16, 16, 16, 16);
		
			// The body image starts 5% of the width left of its slot and is 115% of the screen
			// wide, so it overhangs the box on both sides.
			GUI.DrawTexture(new Rect(Screen.width * (numPlayer - currentlySelectAvatar) + -Screen.width * 0.05f + AnimateImageX, Screen.height * 0.1f, Screen.width * 1.15f, Screen.height * 0.69f),
					enumPlayer.AvatarFullbody);
			
			numPlayer++;
			
		}

		
		//Create selected button
		
		float yPos = Screen.height * 0.845f;
		
		float midPoint = Screen.width * 0.5f;
		float width = Screen.width * 0.04f;
		float height = Screen.height * 0.025f;
		// Dot spacing comes from screen height while dot width comes from screen width.
		float midWidth = Screen.height * 0.075f;
		
		//Display selected avatar


		//Is number of avatars uneven?
		if(GameManager.iGM.Players.Count %2 == 1){
			// The row is laid out around the middle: with 3 players and midWidth 60 px, the dots
			// start at midPoint - 60, midPoint and midPoint + 60; the even branch below uses the
			// same formula and also logs the count every frame.
			float xLeftStartPos = midPoint - midWidth * (GameManager.iGM.Players.Count - 1) * 0.5f;
			for(int i = 0; i<GameManager.iGM.Players.Count; i++){
				if(i == currentlySelectAvatar){
					GUI.DrawTexture(new Rect(xLeftStartPos + i * midWidth, yPos, width, height),
					SelectedDot);		
				}
		
				else{
					GUI.DrawTexture(new Rect(xLeftStartPos + i * midWidth, yPos, width, height),
					UnSelectedDot);	
					
					// Only unselected dots get a button; clicking one jumps straight to that index
					// without setting AnimateImageX, so no slide plays.
					if(GUI.Button(new Rect(xLeftStartPos + i * midWidth, yPos, width, height),
					" ", GUIStyle.none)){
						currentlySelectAvatar = i;
					}
				}
				
				
			}
			
		}else{
			Debug.Log (GameManager.iGM.Players.Count+ " at time "+ Time.time);
			float xLeftStartPos = midPoint - midWidth * (GameManager.iGM.Players.Count - 1) * 0.5f;
			for(int i = 0; i<GameManager.iGM.Players.Count; i++){
				
				if(i == currentlySelectAvatar){
					GUI.DrawTexture(new Rect(xLeftStartPos + i * midWidth, yPos, width, height),
					SelectedDot);		
				}
		
				else{
					GUI.DrawTexture(new Rect(xLeftStartPos + i * midWidth, yPos, width, height),
					UnSelectedDot);	
					
					if(GUI.Button(new Rect(xLeftStartPos + i * midWidth, yPos, width, height),
					" ", GUIStyle.none)){
						currentlySelectAvatar = i;
					}
				}

				
			}
			
		
			
		}
		
		
		
		
		
				
		
		
		//Bottom Green select button
		
		if ((PopUpBuilder.pB.noPopUp && GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.9f, Screen.width * 0.97f, Screen.height * 0.09f),
                string.Empty, GuiStyleContainer.iGCM.GreenButton)))
        {
			// Reselection hands over the index and returns to the data menu itself; a first
			// selection leaves the next screen to GameManager.SelectAvatar.
			if(IsReSeleting){
				Debug.Log ("Is Reselecting");
				GameManager.iGM.ReselectAvatar(currentlySelectAvatar);
				GameManager.iGM.CurrentMenuOnGUI = GameManager.iGM.dataMenu.OnGUI;
				
			}else{

				GameManager.iGM.SelectAvatar(currentlySelectAvatar);
			}
        }
		
		if(IsReSeleting){
        GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.895f, Screen.width * 0.8f, Screen.height * 0.1f), 
            Localization.Text("Avatar-reselect-text"), FontManager.iFM.BigFont_Centered_White);
		}
		
		else{

        GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.895f, Screen.width * 0.8f, Screen.height * 0.1f), 
            Localization.Text("Avatar-select-text"), FontManager.iFM.BigFont_Centered_White);
		}

		

}


/// <summary>
/// When not swiping, the offset shrinks by 4 × deltaTime of itself each frame, so at 60 fps -1000
/// px becomes about -933 px. Middle avatars follow the finger directly. At the first or last avatar
/// the image stops following once the drag passes 55% of the width beyond the edge.
/// </summary>
public void Update(){
	
	if(!isSwiping){
			AnimateImageX += -AnimateImageX * 4 * Time.deltaTime;	
		}else if(currentlySelectAvatar != GameManager.iGM.Players.Count - 1 && currentlySelectAvatar != 0){
			AnimateImageX = SwipeMoveX;
		}else{
			if(currentlySelectAvatar == GameManager.iGM.Players.Count - 1 && SwipeMoveX > -Screen.width * 0.55f){ 
			AnimateImageX = SwipeMoveX;		
		}
			if(currentlySelectAvatar == 0 && SwipeMoveX < Screen.width * 0.55f){
			AnimateImageX = SwipeMoveX;
		
		}	
		
		}
	
	
	
	
}

	
#region Swipe

     
    private void FingerGestures_OnFingerDragBegin( int fingerIndex, Vector2 fingerPos, Vector2 startPos )
    {	
		// Drags are ignored unless no popup is open and this menu's OnGUI is current. The start
		// adds the current AnimateImageX, so a drag begun mid-slide continues from where the image
		// is, plus the distance already covered before the drag was reported.
		if(PopUpBuilder.pB.noPopUp && GameManager.iGM.CurrentMenuOnGUI == GameManager.iGM.selectAvartarMenu.OnGUI){
		isSwiping = true;		
		swipeStartTime = Time.time;
		SwipeMoveX += AnimateImageX + fingerPos.x - startPos.x;
		}
    }
     
    private void FingerGestures_OnFingerDragMove( int fingerIndex, Vector2 fingerPos, Vector2 delta )
    {
		if(PopUpBuilder.pB.noPopUp && GameManager.iGM.CurrentMenuOnGUI == GameManager.iGM.selectAvartarMenu.OnGUI ){
			// Rubber band: dragging right at the first avatar or left at the last one moves at a
			// quarter of the finger speed.
			if(delta.x > 0 && currentlySelectAvatar == 0){
				SwipeMoveX += delta.x * 0.25f;
			}else if(delta.x < 0 && currentlySelectAvatar == GameManager.iGM.Players.Count - 1){
				SwipeMoveX += delta.x * 0.25f;
			}else{
				SwipeMoveX += delta.x;
			}
		
		
			// Dragging a full screen width commits the step during the drag instead of waiting for
			// the drag to end.
			if(SwipeMoveX >= Screen.width){
				SwipeLeft();			
			}else if(SwipeMoveX <= -Screen.width){
				SwipeRight();
			}
		}
        
		
    }
     
    private void FingerGestures_OnFingerDragEnd( int fingerIndex, Vector2 fingerPos )
    {
		if(PopUpBuilder.pB.noPopUp && GameManager.iGM.CurrentMenuOnGUI == GameManager.iGM.selectAvartarMenu.OnGUI ){
			// On a 1000 px screen, a drag 400 px left selects the next avatar. A 150 px drag left
			// does so only if it lasted under 0.2 s; otherwise the images ease back.
			if(SwipeMoveX < - Screen.width * 0.375f){
				SwipeRight();
				
			}else if(SwipeMoveX > Screen.width * 0.375f){
				SwipeLeft();
				
			}else if(SwipeMoveX < - Screen.width * 0.10f && Time.time - swipeStartTime < 0.2f){
				SwipeRight();
				
			}else if(SwipeMoveX > Screen.width * 0.1f && Time.time - swipeStartTime < 0.2f){
				SwipeLeft();
				
			}
			
			// Clearing both values hands control back to Update's easing branch.
			SwipeMoveX = 0;
			isSwiping = false;
		}
		
    }
   
	  
   /// <summary>
   /// A rightward drag moves to the previous avatar. Decrementing the index moves every slot one
   /// width right, and setting AnimateImageX to -width + SwipeMoveX cancels that, so the images
   /// stay under the finger. Callers here ignore the result.
   /// </summary>
   private bool SwipeLeft(){
		if(currentlySelectAvatar > 0){
			currentlySelectAvatar--;
			AnimateImageX = -Screen.width + SwipeMoveX;
			Debug.Log("Selected avatar number "+ currentlySelectAvatar);
			return true;
		}
		return false;
		
	}
	
	/// <summary>
	/// Mirror of SwipeLeft: it moves to the next avatar and adds one width to the offset to keep
	/// the images in place.
	/// </summary>
	private bool SwipeRight(){
		if(currentlySelectAvatar < GameManager.iGM.Players.Count - 1){
			currentlySelectAvatar++;
			AnimateImageX = Screen.width + SwipeMoveX;
			Debug.Log("Selected avatar number "+ currentlySelectAvatar);
			return true;
		}
		return false;
		
	}
	

#endregion

}
