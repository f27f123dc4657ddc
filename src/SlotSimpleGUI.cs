/*
 * Draws a simple immediate-mode GUI over a Slot component on the same GameObject, reading the
 * slot's state and player data every frame. OnGUI chooses which controls to show from the slot
 * state, then draws the spin button and the credit and bet readouts. It can also open a paytable
 * window, which PaytableWindowFunction lays out.
 */
using	 UnityEngine;

/// <summary>
/// These	 scripts	 are	 used	 for	 testing	 purpose	 only.
/// This	 script	 could	 be	 used	 as	 an	 example	 if	 you	 plan	 to	 use	 the	 slot	 as
/// a	 standalone	 one.
/// </summary>
public	 class	 SlotSimpleGUI
	 	 :	 MonoBehaviour	 	 
 {
 public	 GUISkin	 skin;
 
 [HideInInspector]
 private	 Slot	 slot;
 
 private	 bool	 showPaytableWindow	 =	 false;
 
 
 	 void	 Awake() {

 // The Slot is looked up once on this same GameObject, and every other method reads through this
 // reference.
 slot	 =	 GetComponent<Slot>();
  	 }

 	 void	 OnGUI() {
 GUI.skin=skin;
 // The shared skin's alignment and font size are reset each frame because PaytableWindowFunction
 // and the credits label change them later in the same pass.
 GUI.skin.label.alignment=UnityEngine.TextAnchor.MiddleCenter;
 GUI.skin.label.fontSize=18;
if(showPaytableWindow){
 	 	 // The window covers the middle 80% of the screen, so on a 1000x800 screen it starts at
 	 	 // (100,80) and is 800x640.
 	 	 UnityEngine.Rect windowRect=new UnityEngine.Rect(Screen.width*0.1f,Screen.height*0.1f,Screen.width*0.8f,Screen.height*0.8f);
 	 	 windowRect=GUI.Window(0,windowRect,PaytableWindowFunction,"Pays");
 	 	 }
	 	 
 	 	 string spinButtonLabel="Spin";
 	 	 switch(slot.state)
 	 	 {
 	 	 case SlotState.playingwins:
 	 	 	 // With no current win, the method returns here, so the spin button and readouts are
 	 	 	 // not drawn this frame.
 	 	 	 if(slot.refs.winCounter.currentWin==null)return;
 	 	 	 GUI.Label(new UnityEngine.Rect(0f,Screen.height-75-50,Screen.width,50),slot.refs.winCounter.currentWin.amount.ToString());
 GUI.Label(new UnityEngine.Rect(0f,Screen.height-75,Screen.width,50),"Total Won: "+slot.refs.playerData.lastWin.ToString());
 	 	 	 ShowCreditControls();
 		 break;
 	 	 case SlotState.ready:
	 	 	 ShowCreditControls();
 		 break;
 	 	 case SlotState.snapping:
 		 break;
	 	 case SlotState.spinning:
 	 	 	 // The button only changes its label while spinning and still calls slot.spin(false).
 	 	 	 spinButtonLabel="Stop";
 	 	 	 break;
 	 	 }
	 
 		 if(GUI.Button(new UnityEngine.Rect(50,Screen.height-50,100,50),spinButtonLabel)){
 		 	 	 	 slot.spin(false);
 		 	 }
 		 	 
 		 GUI.skin.label.fontSize=22;
 		 GUI.Label(new UnityEngine.Rect(0,0,Screen.width,50),"Credits: " + slot.refs.playerData.totalCreditsReadout().ToString(),GUI.skin.label);
 GUI.Label(new UnityEngine.Rect(0,Screen.height-50,Screen.width,50),"Total Bet: "+slot.refs.playerData.totalBet().ToString());
 	 }
 	 
 	 void	 PaytableWindowFunction(int windowID)
 
 	 	 
 	 	 {
 GUI.skin.label.alignment=UnityEngine.TextAnchor.MiddleLeft;
 		 GUI.contentColor=UnityEngine.Color.black;
 	 	 	 	 
 		 for(int i=0;i<slot.symbolSets.Count;i++)
 		 {
 	 	 // Each symbol set gets a row 30 pixels apart, starting at y=60.
 	 	 GUI.Label(new UnityEngine.Rect(1*25,i*30+60,8*25,2*25),slot.symbolSetNames[i]);			 
 for(int	 s=0;s<slot.setPays[i].pays.Count;s++)
 			 {
 				 if (i==0)
 				 {
 			 	 	 // Column numbers are drawn once, with the first row, at y=30, and column s
 			 	 	 // sits at x=250+50s, so s=2 is at 350.
 			 	 	 GUI.Label(new UnityEngine.Rect(10*25+s*50,1*30,2*25,2*25),(s+1).ToString());
 			 	 }
 			 	 
 	 	 string sayi=slot.setPays[i].pays[s].ToString();
 	 	 // A zero pay is shown as a dash.
 	 	 if(sayi=="0")sayi="-";
 				 GUI.Label(new UnityEngine.Rect(10*25+s*50,i*30+60,2*25,2*25),sayi);
 			 }
 		 }
 	 }
 	 
 void ShowCreditControls ()
 	 	 {
 if (GUI.Button (new UnityEngine.Rect (Screen.width-250,Screen.height-50,100,50),
 	 	 	 "Lines Played: "+slot.refs.playerData.linesPlayed.ToString()))
 	 	 	 {
 	 	 	 slot.refs.playerData.incLinesPlayed();
 	 	 	 }
 	 	 	 
 	 if (GUI.Button (new UnityEngine.Rect (Screen.width-150,Screen.height-50,100,50),
 	 	 	 "Bet Per Line: "+slot.refs.playerData.betPerLine.ToString()))
 	 	 	 {
 	 	 	 slot.refs.playerData.incBetPerLine();
 	 	 	 }
 	 if (GUI.Button (new UnityEngine.Rect (Screen.width -150, 25, 100 ,50),
 	 	 	 "Get Credits"	 	 ))
 	 	 	 {
 	 	 	 	 slot.refs.playerData.depositCredits(100);
 	 	 	 }
 		 string buttonLabel=showPaytableWindow ? "Hide Pays"	 	 : "Show Pays";	 
 	 	 	 	 
 	 	 	 if (GUI.Button (new UnityEngine.Rect (Screen.width-250,25,100,50 ), buttonLabel ))
 	 	 	 {showPaytableWindow=!showPaytableWindow;}
 	 	 }
 	 
}
