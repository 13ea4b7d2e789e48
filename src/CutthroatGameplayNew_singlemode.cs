/*
 * Runs the single-mode turn cycle: once the local player's tile is placed, play passes through
 * opponent seats 1, 2 and 3. Each seat's step rebuilds the hand lists (playerA–D) from the scene,
 * picks a tile from that seat's hand whose left or right rank equals one of the two open ends,
 * _lastUp and _lastDown, and puts it on the left or right board slot. The SingleOppoPoses methods
 * act in stages gated by that seat's timer values (below 0.2, from 0.3, from 0.6), so what a call
 * does depends on how far the timer has run. Offline, one seat's move calls the next seat
 * directly. Online, only the master picks the tile and broadcasts it through RPCs, and the
 * sendotherDC methods replay the move on other clients. The seats share Indicate, selectPose,
 * opponentCurrentPos, currentUp/currentDown, oppoTile and side, and each seat clears the previous
 * seat's latch flags.
 */
using UnityEngine;

public partial class CutthroatGameplayNew{
	
	#region CutthroatHumanTurns
	/// <summary>
	/// Hands the turn to opponent seat 1. It rebuilds all four hand lists from the children of
	/// PlayerMe and Player2–4 so they reflect tiles moved since the last turn, sets singleTurn to
	/// 2, zeroes every timer except seat 1's, raises getoppotime1 and lights only OppoOnline1.
	/// </summary>
	public void SingleOpponentTurn1(){
		playerA.Clear();
		for(int i = 0;i<PlayerMe.transform.childCount;i++){
			playerA.Add (PlayerMe.transform.GetChild(i).gameObject);
		}
		
		playerB.Clear();
		for(int i = 0;i<Player2.transform.childCount;i++){
			playerB.Add (Player2.transform.GetChild(i).gameObject);
		}
		
		playerC.Clear();
		for(int i = 0;i<Player3.transform.childCount;i++){
			playerC.Add (Player3.transform.GetChild(i).gameObject);
		}
		
		playerD.Clear();
		for(int i = 0;i<Player4.transform.childCount;i++){
			playerD.Add (Player4.transform.GetChild(i).gameObject);
		}
		singleTurn = 2;
		myTimer.value = 0;
		computertimer2.value = 0;
		computertimer3.value = 0;
		opponentTimer2.value = 0;
		opponentTimer3.value = 0;
		getoppotime1 = true;
		shutMyPoses ();
		winConditions ();
		// The used-tile list is emptied and then refilled by getUsedPoses before resetUsedPoses
		// runs, so it is rebuilt from scratch on every call.
		usedPoses.Clear ();
		if(usedPoses.Count==0){
			getUsedPoses ();
		}
		resetUsedPoses ();
		MeOnline.spriteName = "Green light_off";
		OppoOnline1.spriteName = "Green light_on";
		OppoOnline2.spriteName = "Green light_off";
		OppoOnline3.spriteName = "Green light_off";
	}
	/// <summary>
	/// Same sequence as SingleOpponentTurn1, but for seat 2: singleTurn becomes 3, seat 2's timers
	/// are the ones left running, getoppotime2 is raised and only OppoOnline2 is lit.
	/// </summary>
	public void SingleOpponentTurn2(){
		playerA.Clear();
		for(int i = 0;i<PlayerMe.transform.childCount;i++){
			playerA.Add (PlayerMe.transform.GetChild(i).gameObject);
		}
		
		playerB.Clear();
		for(int i = 0;i<Player2.transform.childCount;i++){
			playerB.Add (Player2.transform.GetChild(i).gameObject);
		}
		
		playerC.Clear();
		for(int i = 0;i<Player3.transform.childCount;i++){
			playerC.Add (Player3.transform.GetChild(i).gameObject);
		}
		
		playerD.Clear();
		for(int i = 0;i<Player4.transform.childCount;i++){
			playerD.Add (Player4.transform.GetChild(i).gameObject);
		}
		singleTurn = 3;
		myTimer.value = 0;
		computertimer1.value = 0;
		computertimer3.value = 0;
		opponentTimer1.value = 0;
		opponentTimer3.value = 0;
		getoppotime2 = true;
		shutMyPoses ();
		winConditions ();
		usedPoses.Clear ();
		if(usedPoses.Count==0){
			getUsedPoses ();
		}
		resetUsedPoses ();
		MeOnline.spriteName = "Green light_off";
		OppoOnline1.spriteName = "Green light_off";
		OppoOnline2.spriteName = "Green light_on";
		OppoOnline3.spriteName = "Green light_off";
		
	}
	/// <summary>
	/// Same sequence for seat 3: singleTurn becomes 4, seat 3's timers keep running, getoppotime3
	/// is raised and only OppoOnline3 is lit.
	/// </summary>
	public void SingleOpponentTurn3(){
		playerA.Clear();
		for(int i = 0;i<PlayerMe.transform.childCount;i++){
			playerA.Add (PlayerMe.transform.GetChild(i).gameObject);
		}
		
		playerB.Clear();
		for(int i = 0;i<Player2.transform.childCount;i++){
			playerB.Add (Player2.transform.GetChild(i).gameObject);
		}
		
		playerC.Clear();
		for(int i = 0;i<Player3.transform.childCount;i++){
			playerC.Add (Player3.transform.GetChild(i).gameObject);
		}
		
		playerD.Clear();
		for(int i = 0;i<Player4.transform.childCount;i++){
			playerD.Add (Player4.transform.GetChild(i).gameObject);
		}
		singleTurn = 4;
		myTimer.value = 0;
		computertimer1.value = 0;
		computertimer2.value = 0;
		opponentTimer1.value = 0;
		opponentTimer2.value = 0;
		getoppotime3 = true;
		shutMyPoses ();
		winConditions ();
		usedPoses.Clear ();
		if(usedPoses.Count==0){
			getUsedPoses ();
		}
		resetUsedPoses ();
		MeOnline.spriteName = "Green light_off";
		OppoOnline1.spriteName = "Green light_off";
		OppoOnline2.spriteName = "Green light_off";
		OppoOnline3.spriteName = "Green light_on";
	}
	/// <summary>
	/// Starts the local player's turn. It clears the three opponents' turn, selection and fill
	/// latches so their next turns can run again. It sends the hand size as myWin through a
	/// buffered RPC, then marks each own tile with a rank equal to an open end as playable.
	/// </summary>
	public void SingleMyPoses(){
		turn1 = false;
		turn2 = false;
		turn3 = false;
		
		selected1 = false;
		selected2 = false;
		selected3 = false;

		fillopponentDC1 = false;
		fillopponentDC2 = false;
		fillopponentDC3 = false;
		
		myWin = playerA.Count;
		// AllBuffered runs the call on every client and also queues it for clients that join
		// later.
		Photonview.RPC ("opponentNumber",PhotonTargets.AllBuffered,myWin,myID);

		for(int i = 0;i < playerA.Count;i++){
			playerA[i].GetComponent<BoxCollider>().enabled = true;
		}		
		// A tile qualifies if its left or right rank equals _lastUp or _lastDown. For example,
		// with open ends 2 and 6, a tile (6,4) matches through its left rank.
		for(int i = 0;i < playerA.Count;i++){
			if((int)playerA[i].GetComponent<PoseRankScript>().LeftRank == _lastUp
			   || (int)playerA[i].GetComponent<PoseRankScript>().LeftRank == _lastDown
			   || (int)playerA[i].GetComponent<PoseRankScript>().RightRank == _lastUp
			   || (int)playerA[i].GetComponent<PoseRankScript>().RightRank == _lastDown)
			{
				playerA[i].GetComponent<BoxCollider>().enabled = true;
				// Removing PoseGotClicked before adding it keeps a tile from holding two handlers
				// when it qualifies on successive turns.
				UIEventListener.Get(playerA[i]).onClick -= PoseGotClicked;
				UIEventListener.Get(playerA[i]).onClick += PoseGotClicked;
				Indicate.Add (playerA[i]);
			}		
		}
		// IndicateThePoses works on the Indicate list just filled.
		IndicateThePoses ();
	}
	
	/// <summary>
	/// Replays seat 1's move on clients other than the master, and only when placeDC is East and
	/// _turnValue is 1. A client whose ID is the master's plus 2 applies it through its seat-3
	/// handlers, and one at plus 3 through its seat-2 handlers; any other ID does nothing. It reads
	/// oppoTile, opponentCurrentPos, Indicate and selectPose as already set on the receiving
	/// client.
	/// </summary>
	[RPC]
	void sendotherDC1(){
		if(placeDC == Position.East && _turnValue==1){
			if(PhotonNetwork.player.ID == PhotonNetwork.masterClient.ID + 2){
				MoveOpponentPoses3();
				FillOpponentPoses3 (oppoTile.name,opponentCurrentPos.name,Indicate[selectPose].transform.rotation);
			}
			if(PhotonNetwork.player.ID == PhotonNetwork.masterClient.ID +3){
				MoveOpponentPoses2();
				FillOpponentPoses2 (oppoTile.name,opponentCurrentPos.name,Indicate[selectPose].transform.rotation);
			}
		}
	}
	
	/// <summary>
	/// Replays seat 2's move, with no placeDC or _turnValue check. The master's ID plus 1 uses the
	/// seat-1 handlers and plus 3 uses the seat-3 handlers.
	/// </summary>
	[RPC]
	void sendotherDC2(){
		if(PhotonNetwork.player.ID == PhotonNetwork.masterClient.ID + 1){
			MoveOpponentPoses1();
			FillOpponentPoses1 (oppoTile.name,opponentCurrentPos.name,Indicate[selectPose].transform.rotation);
		}
		if(PhotonNetwork.player.ID == PhotonNetwork.masterClient.ID + 3){
			MoveOpponentPoses3();
			FillOpponentPoses3 (oppoTile.name,opponentCurrentPos.name,Indicate[selectPose].transform.rotation);
		}
	}
	
	/// <summary>
	/// Replays seat 3's move. The master's ID plus 1 uses the seat-2 handlers and plus 2 uses the
	/// seat-1 handlers.
	/// </summary>
	[RPC]
	void sendotherDC3(){
		if(PhotonNetwork.player.ID == PhotonNetwork.masterClient.ID + 1){
			MoveOpponentPoses2();
			FillOpponentPoses2 (oppoTile.name,opponentCurrentPos.name,Indicate[selectPose].transform.rotation);
		}
		if(PhotonNetwork.player.ID == PhotonNetwork.masterClient.ID + 2){
			MoveOpponentPoses1();
			FillOpponentPoses1 (oppoTile.name,opponentCurrentPos.name,Indicate[selectPose].transform.rotation);
		}
	}
	
	/// <summary>
	/// Plays opponent seat 1 in stages set by computertimer1 and opponentTimer1, after clearing
	/// seat 3's latches so seat 3 can act on its next turn. Below 0.2 it refreshes the hands and
	/// clears Indicate and side. From 0.3 it fills a board space. From 0.6 it locks the local hand
	/// and picks a matching tile from playerB.
	/// </summary>
	public void SingleOppoPoses1(){
		turn3 = false;
		moveoppoposesDC3 = false;
		filloppoposesDC3 = false;
		fillopponentDC3 = false;
		
		// Either timer passing a test is enough for that stage to run.
		if (computertimer1.value < 0.2f || opponentTimer1.value < 0.2f) {
			Indicate.Clear ();
			playerA.Clear ();
			for (int i=0; i<PlayerMe.transform.childCount; i++) {
				playerA.Add (PlayerMe.transform.GetChild (i).gameObject);
			}
			
			playerB.Clear ();
			for (int i=0; i<Player2.transform.childCount; i++) {
				playerB.Add (Player2.transform.GetChild (i).gameObject);
			}
			
			playerC.Clear ();
			for (int i=0; i<Player3.transform.childCount; i++) {
				playerC.Add (Player3.transform.GetChild (i).gameObject);
			}
			
			playerD.Clear ();
			for (int i=0; i<Player4.transform.childCount; i++) {
				playerD.Add (Player4.transform.GetChild (i).gameObject);
			}
			side = null;
		}
		// Because && binds tighter than ||, fillopponentDC1 guards only the opponentTimer1 test.
		// With computertimer1 at 0.3 or more, FillSpaceSingle runs on each call.
		if(computertimer1.value >= 0.3f || opponentTimer1.value >= 0.3f && !fillopponentDC1){
			domimoPlaces.place.FillSpaceSingle(fillspace);
			fillopponentDC1 = true;
		}

		if(computertimer1.value >= 0.6f || opponentTimer1.value >= 0.6f){
			// Disabling the local hand's colliders stops the player from clicking tiles during the
			// opponent's move.
			for(int i = 0;i < playerA.Count;i++){
				playerA[i].GetComponent<BoxCollider>().enabled = false;
				MakeItNormalPose(playerA[i]);
			}
			// selected1 latches on the first matching tile, so one pass adds at most one tile from
			// playerB, the first in child order. If none match, selected1 stays false and nothing
			// below runs.
			for(int i = 0;i < playerB.Count;i++){
				if((int)playerB[i].GetComponent<PoseRankScript>().LeftRank == _lastUp
				   || (int)playerB[i].GetComponent<PoseRankScript>().LeftRank == _lastDown
				   || (int)playerB[i].GetComponent<PoseRankScript>().RightRank == _lastUp
				   || (int)playerB[i].GetComponent<PoseRankScript>().RightRank == _lastDown)
				{
					if(!selected1){
						Indicate.Add (playerB[i]);
						selected1 = true;
					}
				}		
			}
			// turn1 makes the online branch run once per turn. Only the master chooses, so every
			// client uses the same index. getopponentposesDC fixes the chosen tile on all clients,
			// the master places it locally, and sendotherDC1 has the others replay it.
			if(selected1 && Indicate.Count != 0){ // For online
				if(!PhotonNetwork.offlineMode){
					if(!turn1){
						turn1 = true;
						if(PhotonNetwork.isMasterClient){
							// Random.Range with int arguments excludes the upper bound; with one
							// entry in Indicate it returns 0.
							selectPose = Random.Range(0,Indicate.Count);
							Photonview.RPC ("getopponentposesDC",PhotonTargets.AllBuffered,selectPose);
							Photonview.RPC("MoveOpponentPoses1",PhotonTargets.MasterClient);
							Photonview.RPC("FillOpponentPoses1",PhotonTargets.MasterClient,oppoTile.name,opponentCurrentPos.name,Indicate[selectPose].transform.rotation);
							Photonview.RPC("sendotherDC1", PhotonTargets.OthersBuffered);
						}
					}
				}else{ // For offline
					// Offline, the whole move runs inline. The tile's left rank becomes currentUp
					// and its right rank currentDown. MoveOpponentPoses1 chooses the end,
					// FillOpponentPoses1 commits the move, and control passes straight to seat 2.
					selectPose = Random.Range(0,Indicate.Count);
					print ("SelectPose: "+selectPose);
					opponentCurrentPos = Indicate[selectPose];
					MakeItNormalPose(opponentCurrentPos);
					
					currentUp = (int)Indicate[selectPose].GetComponent<PoseRankScript>().LeftRank;
					currentDown = (int)Indicate[selectPose].GetComponent<PoseRankScript>().RightRank;
					
					MoveOpponentPoses1();
					
					FillOpponentPoses1(oppoTile.name,opponentCurrentPos.name,Indicate[selectPose].transform.rotation);
					getoppotime1 = false;
					
					SingleOppoPoses2();
				}
			}
		}
	}
	
	/// <summary>
	/// Sets the chosen tile and its ranks from the index the master sent. Each client indexes its
	/// own Indicate list, so the lists must hold the same tiles in the same order.
	/// </summary>
	[RPC]
	void getopponentposesDC(int randpose){
		opponentCurrentPos = Indicate[randpose];
		MakeItNormalPose(opponentCurrentPos);
		
		currentUp = (int)opponentCurrentPos.GetComponent<PoseRankScript>().LeftRank;
		currentDown = (int)opponentCurrentPos.GetComponent<PoseRankScript>().RightRank;
	}
	
	/// <summary>
	/// Counts a placement on the side recorded in side; when side is null or any other string,
	/// neither counter changes.
	/// </summary>
	[RPC]
	void sideupdateDC(){
		if(side == "left"){
			_leftSide++;
		}else if(side == "right"){
			_rightSide ++;
		}
	}
	
	/// <summary>
	/// Seat 2's version of SingleOppoPoses1. It clears seat 1's latches, uses computertimer2 and
	/// opponentTimer2, picks from playerC with selected2 and turn2, and offline chains to
	/// SingleOppoPoses3.
	/// </summary>
	[RPC]
	public void SingleOppoPoses2(){
		turn1 = false;
		moveoppoposesDC1 = false;
		filloppoposesDC1 = false;
		fillopponentDC1 = false;
		
		if (computertimer2.value < 0.2f || opponentTimer2.value < 0.2f) {
			Indicate.Clear ();
			playerA.Clear ();
			for (int i=0; i<PlayerMe.transform.childCount; i++) {
				playerA.Add (PlayerMe.transform.GetChild (i).gameObject);
			}
			
			playerB.Clear ();
			for (int i=0; i<Player2.transform.childCount; i++) {
				playerB.Add (Player2.transform.GetChild (i).gameObject);
			}
			
			playerC.Clear ();
			for (int i=0; i<Player3.transform.childCount; i++) {
				playerC.Add (Player3.transform.GetChild (i).gameObject);
			}
			
			playerD.Clear ();
			for (int i=0; i<Player4.transform.childCount; i++) {
				playerD.Add (Player4.transform.GetChild (i).gameObject);
			}
			side = null;
		}
		// As for seat 1, the fillopponentDC2 guard binds only to the opponentTimer2 test.
		if(computertimer2.value >= 0.3f || opponentTimer2.value >= 0.3f && !fillopponentDC2){
			domimoPlaces.place.FillSpaceSingle(fillspace);
			fillopponentDC2 = true;
		}
		
		if(computertimer2.value >= 0.6f || opponentTimer2.value >= 0.6f){
			for(int i = 0;i < playerA.Count;i++){
				playerA[i].GetComponent<BoxCollider>().enabled = false;
				MakeItNormalPose(playerA[i]);
			}
			for(int i = 0;i < playerC.Count;i++){
				if((int)playerC[i].GetComponent<PoseRankScript>().LeftRank == _lastUp
				   || (int)playerC[i].GetComponent<PoseRankScript>().LeftRank == _lastDown
				   || (int)playerC[i].GetComponent<PoseRankScript>().RightRank == _lastUp
				   || (int)playerC[i].GetComponent<PoseRankScript>().RightRank == _lastDown)
				{
					if(!selected2){
						Indicate.Add (playerC[i]);
						selected2 = true;
					}
				}		
			}
			if(selected2 && Indicate.Count != 0){ // For online
				if(!PhotonNetwork.offlineMode){
					if(!turn2){
						turn2 = true;
						if(PhotonNetwork.isMasterClient){
							selectPose = Random.Range(0,Indicate.Count);
							Photonview.RPC ("getopponentposesDC",PhotonTargets.AllBuffered,selectPose);
							Photonview.RPC("MoveOpponentPoses2",PhotonTargets.MasterClient);
							Photonview.RPC("FillOpponentPoses2",PhotonTargets.MasterClient,oppoTile.name,opponentCurrentPos.name,Indicate[selectPose].transform.rotation);
							Photonview.RPC("sendotherDC2", PhotonTargets.OthersBuffered);
						}
					}
				}else{ // For offline
					selectPose = Random.Range(0,Indicate.Count);
					print ("SelectPose: "+selectPose);
					opponentCurrentPos = Indicate[selectPose];
					MakeItNormalPose(opponentCurrentPos);
					
					currentUp = (int)Indicate[selectPose].GetComponent<PoseRankScript>().LeftRank;
					currentDown = (int)Indicate[selectPose].GetComponent<PoseRankScript>().RightRank;
					
					MoveOpponentPoses2();
					
					FillOpponentPoses2(oppoTile.name,opponentCurrentPos.name,Indicate[selectPose].transform.rotation);
					getoppotime2 = false;
					
					SingleOppoPoses3();
				}
			}
		}
	}
	
	/// <summary>
	/// Seat 3's version. It clears seat 2's latches and picks from playerD; offline it sets
	/// getoppotime3 to false and calls no further seat.
	/// </summary>
	[RPC]
	public void SingleOppoPoses3(){
		turn2 = false;
		moveoppoposesDC2 = false;
		filloppoposesDC2 = false;
		fillopponentDC2 = false;
		
		if (computertimer3.value < 0.2f || opponentTimer3.value < 0.2f) {
			Indicate.Clear ();
			playerA.Clear ();
			for (int i=0; i<PlayerMe.transform.childCount; i++) {
				playerA.Add (PlayerMe.transform.GetChild (i).gameObject);
			}
			
			playerB.Clear ();
			for (int i=0; i<Player2.transform.childCount; i++) {
				playerB.Add (Player2.transform.GetChild (i).gameObject);
			}
			
			playerC.Clear ();
			for (int i=0; i<Player3.transform.childCount; i++) {
				playerC.Add (Player3.transform.GetChild (i).gameObject);
			}
			
			playerD.Clear ();
			for (int i=0; i<Player4.transform.childCount; i++) {
				playerD.Add (Player4.transform.GetChild (i).gameObject);
			}
			side = null;
		}
		// As for the other seats, fillopponentDC3 guards only the opponentTimer3 test.
		if(computertimer3.value >= 0.3f || opponentTimer3.value >= 0.3f && !fillopponentDC3){
			domimoPlaces.place.FillSpaceSingle(fillspace);
			fillopponentDC3 = true;
		}
		
		if(computertimer3.value >= 0.6f || opponentTimer3.value >= 0.6f){
			for(int i = 0;i < playerA.Count;i++){
				playerA[i].GetComponent<BoxCollider>().enabled = false;
				MakeItNormalPose(playerA[i]);
			}
			for(int i = 0;i < playerD.Count;i++){
				if((int)playerD[i].GetComponent<PoseRankScript>().LeftRank == _lastUp
				   || (int)playerD[i].GetComponent<PoseRankScript>().LeftRank == _lastDown
				   || (int)playerD[i].GetComponent<PoseRankScript>().RightRank == _lastUp
				   || (int)playerD[i].GetComponent<PoseRankScript>().RightRank == _lastDown)
				{
					if(!selected3){
						Indicate.Add (playerD[i]);
						selected3 = true;
					}
				}		
			}
			if(selected3 && Indicate.Count != 0){ // For online
				if(!PhotonNetwork.offlineMode){
					if(!turn3){
						turn3 = true;
						if(PhotonNetwork.isMasterClient){
							selectPose = Random.Range(0,Indicate.Count);
							Photonview.RPC ("getopponentposesDC",PhotonTargets.AllBuffered,selectPose);
							Photonview.RPC("MoveOpponentPoses3",PhotonTargets.MasterClient);
							Photonview.RPC("FillOpponentPoses3",PhotonTargets.MasterClient,oppoTile.name,opponentCurrentPos.name,Indicate[selectPose].transform.rotation);
							Photonview.RPC("sendotherDC3", PhotonTargets.OthersBuffered);
						}
					}
				}else{ // For offline
					selectPose = Random.Range(0,Indicate.Count);
					print ("SelectPose: "+selectPose);
					opponentCurrentPos = Indicate[selectPose];
					MakeItNormalPose(opponentCurrentPos);
					
					currentUp = (int)Indicate[selectPose].GetComponent<PoseRankScript>().LeftRank;
					currentDown = (int)Indicate[selectPose].GetComponent<PoseRankScript>().RightRank;
					
					MoveOpponentPoses3();
					
					FillOpponentPoses3(oppoTile.name,opponentCurrentPos.name,Indicate[selectPose].transform.rotation);
					getoppotime3 = false;
					
				}
			}
		}
	}
	
	/// <summary>
	/// Places the local player's tile named poseNumber on the board slot named tileNumber. Every
	/// client tags the slot "filled" and disables its collider. Only the master then moves the tile
	/// under UsedPosed, tweens its position and scale to the slot's over 0.5 seconds, resets
	/// mypassing and getmytime, and hands the turn to seat 1.
	/// </summary>
	public void SingleMovePoses(string tileNumber, string poseNumber, Quaternion _rotation){
		_poseCounterForOpponent1 = 0;
		_poseCounterForOpponent2 = 0;
		_poseCounterForOpponent3 = 0;
		
		Transform tile;
		// FindChild returns null when no child has that name, and the next line then throws.
		tile = _places.transform.FindChild(tileNumber);
		
		tile.gameObject.tag="filled";
		tile.GetComponent<BoxCollider>().enabled = false;
		
		if(PhotonNetwork.isMasterClient){
			Transform pose;
			pose = PlayerMe.transform.FindChild(poseNumber);
			pose.GetComponent<BoxCollider>().enabled = false;
			
			// Moving the tile under UsedPosed takes it out of PlayerMe, so the hand rebuild in
			// SingleOpponentTurn1 no longer lists it.
			pose.parent = UsedPosed.transform;	
			pose.localRotation = _rotation;
			
			iTween.MoveTo(pose.gameObject,iTween.Hash("x",tile.localPosition.x,
			                                            "y",tile.localPosition.y,
			                                            "time",0.5f,
			                                            "islocal",true));
			iTween.ScaleTo(pose.gameObject,iTween.Hash("x",tile.localScale.x,
			                                             "y",tile.localScale.y,
			                                             "time",0.5f,
			                                             "islocal",true));
			MakeItNormalPose(pose.gameObject);
			
			// mypassing goes back to 0 because the player placed a tile this turn.
			mypassing = 0;
			getmytime = false;
			SingleOpponentTurn1 ();
		}
	}
	
	[RPC]
	public void MoveOpponentPoses1(){
		if(PhotonNetwork.offlineMode){
			// Slot names must parse as integers, or int.Parse throws. When several active slots
			// share a parity, the last one in arrayList is kept.
			foreach(GameObject p in domimoPlaces.place.arrayList ){
				if(p.activeSelf==true){
					if( (int.Parse(p.name)%2) == 0 ){
						activeLeft = p;
					}else if((int.Parse(p.name)%2) == 1){
						activeRight = p;
					}
				}
			}
			// Matches are tried in a fixed order: the tile's up rank against _lastUp, then its
			// down rank against _lastUp, then both against _lastDown. A tile that fits both ends
			// always goes to the left. A round's opening tile goes on slot "0", the left end's.
			if (UsedPosed.transform.childCount == 0) _lastUp = _lastDown = currentUp;
			// Example: with _lastUp 3 and _lastDown 5, a tile (5,3) fails the first test, matches
			// on currentDown == _lastUp and goes left with MATCH.Down. A tile (5,1) instead goes
			// right with MATCH.Up.
			if(currentUp == _lastUp)
			{
				_matchWith = MATCH.Up;
				opponentCurrentPos.transform.position = activeLeft.transform.position;
				opponentCurrentPos.transform.localScale = new Vector3 (40,40,40);
				side = "left";
				oppoTile = activeLeft.transform;
				RotatePoses();
			}else if(currentDown == _lastUp)
			{
				_matchWith = MATCH.Down;
				opponentCurrentPos.transform.position = activeLeft.transform.position;
				opponentCurrentPos.transform.localScale = new Vector3 (40,40,40);
				side = "left";
				oppoTile = activeLeft.transform;
				RotatePoses();
			}else if(currentUp == _lastDown)
			{
				_matchWith = MATCH.Up;
				opponentCurrentPos.transform.position = activeRight.transform.position;
				opponentCurrentPos.transform.localScale = new Vector3 (40,40,40);
				side = "right";
				oppoTile = activeRight.transform;
				RotatePoses();
			}else if(currentDown == _lastDown)
			{
				_matchWith = MATCH.Down;
				opponentCurrentPos.transform.position = activeRight.transform.position;
				opponentCurrentPos.transform.localScale = new Vector3 (40,40,40);
				side = "right";
				oppoTile = activeRight.transform;
				RotatePoses();
			}else{
				opponentpassing1++;
			}
		}else{
			// Online, the body runs once until SingleOppoPoses2 clears moveoppoposesDC1. It fills
			// a space first and only considers slots still tagged "empty". Rotation goes through
			// RotatePosesDC instead of RotatePoses.
			if(!moveoppoposesDC1){
				moveoppoposesDC1 = true;
				domimoPlaces.place.FillSpaceSingle(fillspace);
				
				foreach(GameObject p in domimoPlaces.place.arrayList ){
					if(p.activeSelf == true && p.tag == "empty"){
						if( (int.Parse(p.name)%2) == 0 ){
							activeLeft = p;
						}else if((int.Parse(p.name)%2) == 1){
							activeRight = p;
						}
					}
				}
				if(currentUp == _lastUp)
				{
					_matchWith = MATCH.Up;
					opponentCurrentPos.transform.position = activeLeft.transform.position;
					opponentCurrentPos.transform.localScale = new Vector3 (40,40,40);
					side = "left";
					oppoTile = activeLeft.transform;
					RotatePosesDC();
				}else if(currentDown == _lastUp)
				{
					_matchWith = MATCH.Down;
					opponentCurrentPos.transform.position = activeLeft.transform.position;
					opponentCurrentPos.transform.localScale = new Vector3 (40,40,40);
					side = "left";
					oppoTile = activeLeft.transform;
					RotatePosesDC();
				}else if(currentUp == _lastDown)
				{
					_matchWith = MATCH.Up;
					opponentCurrentPos.transform.position = activeRight.transform.position;
					opponentCurrentPos.transform.localScale = new Vector3 (40,40,40);
					side = "right";
					oppoTile = activeRight.transform;
					RotatePosesDC();
				}else if(currentDown == _lastDown)
				{
					_matchWith = MATCH.Down;
					opponentCurrentPos.transform.position = activeRight.transform.position;
					opponentCurrentPos.transform.localScale = new Vector3 (40,40,40);
					side = "right";
					oppoTile = activeRight.transform;
					RotatePosesDC();
				}else{
					opponentpassing1++;
				}
			}
		}
	}
	[RPC]
	public void MoveOpponentPoses2(){
		if(PhotonNetwork.offlineMode){
			foreach(GameObject p in domimoPlaces.place.arrayList ){
				if(p.activeSelf==true){
					if( (int.Parse(p.name)%2) == 0 ){
						activeLeft = p;
					}else if((int.Parse(p.name)%2) == 1){
						activeRight = p;
					}
				}
			}
			if (UsedPosed.transform.childCount == 0) _lastUp = _lastDown = currentUp;
			if(currentUp == _lastUp)
			{
				_matchWith = MATCH.Up;
				opponentCurrentPos.transform.position = activeLeft.transform.position;
				opponentCurrentPos.transform.localScale = new Vector3 (40,40,40);
				side = "left";
				oppoTile = activeLeft.transform;
				RotatePoses();
			}else if(currentDown == _lastUp)
			{
				_matchWith = MATCH.Down; 
				opponentCurrentPos.transform.position = activeLeft.transform.position;
				opponentCurrentPos.transform.localScale = new Vector3 (40,40,40);
				side = "left";
				oppoTile = activeLeft.transform;
				RotatePoses();
			}else if(currentUp == _lastDown)
			{
				_matchWith = MATCH.Up;
				opponentCurrentPos.transform.position = activeRight.transform.position;
				opponentCurrentPos.transform.localScale = new Vector3 (40,40,40);
				side = "right";
				oppoTile = activeRight.transform;
				RotatePoses();
			}else if(currentDown == _lastDown)
			{
				_matchWith = MATCH.Down;
				opponentCurrentPos.transform.position = activeRight.transform.position;
				opponentCurrentPos.transform.localScale = new Vector3 (40,40,40);
				side = "right";
				oppoTile = activeRight.transform;
				RotatePoses();
			}else{
				opponentpassing2++;
			}
		}else{
			// SingleOppoPoses3 clears moveoppoposesDC2 at the start of seat 3's turn, which lets
			// this branch run again on seat 2's next turn.
			if(!moveoppoposesDC2){
				moveoppoposesDC2 = true;
				domimoPlaces.place.FillSpaceSingle(fillspace);
				
				foreach(GameObject p in domimoPlaces.place.arrayList ){
					if(p.activeSelf==true && p.tag == "empty"){
						if( (int.Parse(p.name)%2) == 0 ){
							activeLeft = p;
						}else if((int.Parse(p.name)%2) == 1){
							activeRight = p;
						}
					}
				}
				if(currentUp == _lastUp)
				{
					_matchWith = MATCH.Up;
					opponentCurrentPos.transform.position = activeLeft.transform.position;
					opponentCurrentPos.transform.localScale = new Vector3 (40,40,40);
					side = "left";
					oppoTile = activeLeft.transform;
					RotatePosesDC();
				}else if(currentDown == _lastUp)
				{
					_matchWith = MATCH.Down;
					opponentCurrentPos.transform.position = activeLeft.transform.position;
					opponentCurrentPos.transform.localScale = new Vector3 (40,40,40);
					side = "left";
					oppoTile = activeLeft.transform;
					RotatePosesDC();
				}else if(currentUp == _lastDown)
				{
					_matchWith = MATCH.Up;
					opponentCurrentPos.transform.position = activeRight.transform.position;
					opponentCurrentPos.transform.localScale = new Vector3 (40,40,40);
					side = "right";
					oppoTile = activeRight.transform;
					RotatePosesDC();
				}else if(currentDown == _lastDown)
				{
					_matchWith = MATCH.Down;
					opponentCurrentPos.transform.position = activeRight.transform.position;
					opponentCurrentPos.transform.localScale = new Vector3 (40,40,40);
					side = "right";
					oppoTile = activeRight.transform;
					RotatePosesDC();
				}else{
					opponentpassing2++;
				}
			}
		}
	}
	#endregion
}
