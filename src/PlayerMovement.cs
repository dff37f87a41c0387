/*
 * Drives the runner character. While the game runs, each frame applies forward motion, gravity and
 * jumps through the CharacterController, turns swipes into lane changes, rolls and kicks, and
 * plays the clip matching playerAnimation. Collision and trigger callbacks decide whether zombies,
 * obstacles and pickups kill, stagger, power up or score, reading and writing the player and game
 * state held on GameHandler. playerAnimation is the shared state: input and collisions set it,
 * ResetAnimation coroutines return it to None, Update turns None back into Run, and
 * ManageAnimations plays it. Corner turns have two stages: an entry trigger records markers,
 * Update lerps toward them, and an exit trigger snaps position and heading.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerMovement : MonoBehaviour {
	public GameObject grabAnimationGo;
	public Texture2D transparentTex;
	public Material transparentMat;
	private int currentTex = 0;
	
	private ChasingZombie zombieChase;

	public GameObject shieldObj;
	public GameObject boostObj;
	public GameObject zombieHitEffect;
    public GameObject tornedo;
    VirtualStoreScript _store;
    private HandleSwipe swipeScript;
	float speed = 10.0f;
	public float jumpHeight = 8;
	public float gravity = 20;
	/// <summary>
	/// Index 2 moves the player one lane right (+5.5 along transform.right) and index 0 moves it
	/// one lane left (-5.5).
	/// </summary>
	float[] _changePlayerPosX = new float[]{ -5.5f, 0f, 5.5f };	
    Vector3 moveDirection = Vector3.forward;
	/// <summary>
	/// Lane index runs from 0 (leftmost) to 2 (rightmost); the player starts in the middle lane, 1.
	/// </summary>
	public int playerLane = 1;
	GameObject gameMngr;
	CharacterController controller;
	public HudManagerScript clickManagerScript;
	
	public PlayerAnimations playerAnimation;
	/// <summary>
	/// Clip slots by index: 0 run, 1 and 2 jump, 4 roll, 5 hit, 6 and 7 the two deaths, 8 right
	/// step, 9 left step, 10 kick. The array must hold at least 11 entries.
	/// </summary>
	public AnimationClip[] _animationClip;

	public float runAnimSpeed = 1.25f,jumpAnimSpeed = 0.9f, hitAnimSpeed = 1.3f, rollAnimSpeed = 1.7f, stepAnimSpeed = 1f;

	Transform _character;
	/// <summary>
	/// Set to 1 or 2 at each jump, because Random.Range with int bounds excludes the upper bound.
	/// </summary>
	int jumpAnimIdx;
	/// <summary>
	/// Set when a jump starts. The next controller contact clears it together with the Jump
	/// animation, so landing hands the animation back to Run.
	/// </summary>
	bool isJumping;

	GameHandler mainScript;

	GameObject magnetDummy;

	Transform pointGO;
	bool shiftPoint = false;

	GameObject shieldPowerGO;
	GameObject blobShadow;

	AudioHandler audioMngr;

	/// <summary>
	/// When true on the ground, this forces a jump just as an up swipe does; the jump clears it.
	/// </summary>
	bool lukaHitOnTop = false;

    int charSelect;
    public Texture[] charTextureArr;

    ScoreHandler scoreManager;

    Vector3 finalPosition;
    /// <summary>
    /// Set by a left swipe inside a Turn zone. While it is true, the lane-specific turn triggers in
    /// OnTriggerEnter are acted on.
    /// </summary>
    public bool isTurn;
    /// <summary>
    /// True while the turn lerp in Update runs. It suspends controller movement until a TurnX2
    /// trigger clears it.
    /// </summary>
    public bool startTurn;
    /// <summary>
    /// True between entering and leaving a "Turn" trigger. While it is set, a left swipe requests a
    /// turn instead of changing lane.
    /// </summary>
    public bool isTurnStarted;
    public bool isTurnStartedR;
    /// <summary>
    /// One array per lane. Element 1 of the current lane's array is set by its TurnX1 trigger, and
    /// Update keeps lerping while any of these is set.
    /// </summary>
    bool[] turn0;
    bool[] turn1;
    bool[] turn2;
    /// <summary>
    /// The turn marker whose rotation the player lerps toward. nextTarget is the sibling LaneX2
    /// marker whose position, raised 1 unit, the player lerps toward.
    /// </summary>
    GameObject target;
    GameObject nextTarget;
    Vector3 initialPos;

    /// <summary>
    /// Order matters here: SelectCharacter must choose _character before InitializeAnimationSpeeds
    /// and the magnet lookup, because both search under it.
    /// </summary>
    void Start () {		
		zombieChase = GameObject.Find("ZombieChase").GetComponent<ChasingZombie>();
		turn0     = new bool[ 3 ];
		turn1     = new bool[ 3 ];
		turn2     = new bool[ 3 ];
        initialPos = gameObject.transform.position;
		controller = GetComponent<CharacterController>();				
		moveDirection = Vector3.forward;
		
        gameMngr = GameObject.Find("GameManager");
        _store = gameMngr.GetComponent<VirtualStoreScript>();
        // This is only the starting value; UseCharacterControllerAccel re-reads playerSpeed every
        // frame.
        speed = gameMngr.GetComponent<GameHandler>().playerSpeed;
		playerLane = 1;
        scoreManager = gameMngr.GetComponent<ScoreHandler>();
        SelectCharacter();
		playerAnimation = PlayerAnimations.None;
					
		mainScript = gameMngr.GetComponent<GameHandler>();
		swipeScript = gameMngr.GetComponent<HandleSwipe>();
					
		isJumping = false;
		
		InitializeAnimationSpeeds();			
		
		// The magnet prop sits under the character's wrist joint, so it follows the hand. It stays
		// hidden until a Magnet pickup.
		magnetDummy = _character.FindChild("group19/nurbsCircle15/nurbsCircle7/R_wrist_sj/joint23/Mag").gameObject;
		magnetDummy.SetActiveRecursively(false);

		pointGO = transform.FindChild("Point");
		
		shieldPowerGO = transform.FindChild("shield_power").gameObject;

		shiftPoint = false;

		blobShadow = transform.FindChild("Blob Shadow").gameObject;

		audioMngr = GameObject.Find("Main Camera/AudioManager").GetComponent<AudioHandler>();

		lukaHitOnTop = false;

		// The coroutine keeps looping until gameState becomes GameOver.
		StartCoroutine(runSound());
	}

    /// <summary>
    /// Characters 0 and 1 share the "animation" model and differ only in the texture taken from
    /// charTextureArr at their number. Any other number uses the "girlv2" model with its own
    /// texture.
    /// </summary>
    void SelectCharacter()
    {
        charSelect = scoreManager.GetCharacterNumber();

        if (charSelect == 0)
        {
            _character = transform.FindChild("animation");

            _character.FindChild("low_poly3").gameObject.renderer.material.mainTexture = charTextureArr[charSelect];

            _character.gameObject.SetActiveRecursively(true);
        }
        else if (charSelect == 1)
        {
            _character = transform.FindChild("animation");

            _character.FindChild("low_poly3").gameObject.renderer.material.mainTexture = charTextureArr[charSelect];
            _character.gameObject.SetActiveRecursively(true);
        }
        else
        {
            _character = transform.FindChild("girlv2");
            _character.gameObject.SetActiveRecursively(true);
        }
    }

	/// <summary>
	/// While the game runs, movement comes before the turn lerp and the animation. While paused,
	/// the character's animation is stopped on every frame.
	/// </summary>
	void Update () {
		if (mainScript.gameState ==  GameState.GameRunning) {
			// During a turn lerp the controller is not moved, so forward motion and gravity pause
			// until the finishing trigger clears startTurn.
			if(!startTurn)
			UseCharacterControllerAccel();
			MovementBySwipe();					
			
			if(turn0[1] || turn1[1] || turn2[1])
			{
						startTurn     = true;
						// Gravity is zeroed during the lerp. The finishing trigger restores it to
						// 100.
						gravity = 0;
						
    			        // The rates are 20 and 30 per second. At 60 fps each frame closes about a
    			        // third (20/60) of the remaining angle and half (30/60) of the remaining
    			        // distance.
    			        transform.rotation = Quaternion.Lerp (transform.rotation, target.transform.rotation, 20 * Time.deltaTime);
    			        transform.position = Vector3.Lerp(transform.position, nextTarget.transform.position + new Vector3(0,1,0), 30 * Time.deltaTime);
			        
			}
			if (playerAnimation == PlayerAnimations.None) {
				playerAnimation = PlayerAnimations.Run;
			}				
			
			ManageAnimations();
			
			// The magnet prop is hidden once neither state slot holds Magnetron any more.
			if(magnetDummy.active)
			{
				if(mainScript.playerState != PlayerState.Magnetron && mainScript.playerStateTwo != PlayerState.Magnetron)
				{
					magnetDummy.SetActiveRecursively(false);
				}
			}						
		}

		if (mainScript.gameState == GameState.GamePaused) {
			_character.animation.Stop();					
		}
	}

	/// <summary>
	/// The forward velocity is rebuilt only while grounded. In mid-air the player keeps the heading
	/// and speed it left the ground with, while gravity keeps adding up.
	/// </summary>
	void UseCharacterControllerAccel() {
		speed = mainScript.playerSpeed;
		if (controller.isGrounded) {
			
            // Resetting gravity to 100 on the ground undoes the 500 that a mid-air down swipe
            // sets.
            gravity = 100;
			
            // The vertical speed starts again from 0 on the ground, and gravity below keeps
            // controller.Move pressing the player into it.
            moveDirection = transform.forward * speed;
			
			if (Input.GetButton("Jump") || swipeScript.swipeDirection == SwipeDirection.UP || lukaHitOnTop)
			{                
				// The up swipe is consumed so it triggers only one jump. A held Jump button or
				// lukaHitOnTop needs no reset here.
				if (swipeScript.swipeDirection == SwipeDirection.UP) {
					swipeScript.swipeDirection = SwipeDirection.NO_SWIPE;
				}
				audioMngr.JumpSound();
				// Example: with jumpHeight 8 and gravity 100, the upward speed of 8 drops to 0
				// after 0.08 s.
				moveDirection.y = jumpHeight;
				
				playerAnimation = PlayerAnimations.Jump;				
                jumpAnimIdx = Random.Range(1,3);
				isJumping = true;
				lukaHitOnTop = false;
			}
		}

		// At gravity 100 and 60 fps this removes about 1.67 from the vertical speed per frame.
		// Move then scales the whole velocity by deltaTime.
		moveDirection.y -= gravity * Time.deltaTime;
		controller.Move(moveDirection * Time.deltaTime);		
	}

    /// <summary>
    /// After the wait this clears whatever animation is current at that moment, not only the one it
    /// was started for. Several of these coroutines can be pending at once.
    /// </summary>
    IEnumerator ResetAnimation(float waitTime) {
		yield return new WaitForSeconds(waitTime);					
		playerAnimation = PlayerAnimations.None;
	}


	/// <summary>
	/// Each pending swipe is consumed by setting NO_SWIPE so it acts once. The body then slides
	/// toward any pending lane offset.
	/// </summary>
	void MovementBySwipe() {
		if (swipeScript.swipeDirection == SwipeDirection.RIGHT) {
			
			swipeScript.swipeDirection = SwipeDirection.NO_SWIPE;
			
			// Right moves stop at lane 2, and they are taken even inside a Turn zone.
			if (playerLane < 2 ) {
				playerLane = playerLane + 1;
				
				// finalPosition is a pending sideways offset that is consumed gradually at the end
				// of MovementBySwipe, not an absolute target; each lane change adds its step to it.
				finalPosition += transform.right * _changePlayerPosX[2];
				// An airborne lane change still moves the player, but it keeps the jump animation
				// and plays no step sound.
				if (controller.isGrounded) 
				{
					playerAnimation = PlayerAnimations.RightStep;
					
					// The step resets 0.3 s before its clip ends. For example, a 1.0 s clip
					// returns to None (and then Run) after 0.7 s.
					StartCoroutine(ResetAnimation(_character.animation[_animationClip[8].name].clip.length - 0.3f));					
					audioMngr.RightMove();
				}
			}					
			
		}
		
		if (swipeScript.swipeDirection == SwipeDirection.LEFT) {
			
			
			swipeScript.swipeDirection = SwipeDirection.NO_SWIPE;
            // Inside a Turn zone, a left swipe requests the turn through isTurn instead of
            // changing lane.
            if (!isTurnStarted)
            {
				
                if (playerLane > 0)
                {
                    playerLane = playerLane - 1;

                    finalPosition += transform.right * _changePlayerPosX[0];

                    if (controller.isGrounded)
                    {
                        playerAnimation = PlayerAnimations.LeftStep;
                        
                        StartCoroutine(ResetAnimation(_character.animation[_animationClip[9].name].clip.length - 0.3f));
						audioMngr.LeftMoveSound();
                    }
                }
            }else
            {
                isTurn = true;
            }
			
			
		}
		
		// A down swipe is acted on only when neither roll nor kick is playing. Otherwise it is not
		// consumed and stays in swipeDirection until they finish.
		if (swipeScript.swipeDirection == SwipeDirection.DOWN
			   && (!_character.animation.IsPlaying(_animationClip[4].name))
			   && (!_character.animation.IsPlaying(_animationClip[10].name))
			) {
			
			if (swipeScript.swipeDirection == SwipeDirection.DOWN) {
				
				swipeScript.swipeDirection = SwipeDirection.NO_SWIPE;
			}
			
			if (!controller.isGrounded) {				
				// In mid-air, gravity 500 pulls the player down quickly; the grounded branch later
				// restores 100.
				gravity = 500;
			}	
				
			// A coin flip picks either a roll or a kick.
			if(Random.value>0.5f)
			{
				playerAnimation = PlayerAnimations.Roll;
				// The roll clip plays at speed 0.5, so it runs for twice clip.length, while this
				// reset comes at clip.length + 0.5 s.
				StartCoroutine(ResetAnimation(_character.animation[_animationClip[4].name].clip.length + 0.5f));
			}
			else
			{
				playerAnimation = PlayerAnimations.Kick;
				// For example, a 1 s kick clip gives a reset after 1.5 s (2 × 1 − 0.5).
				StartCoroutine(ResetAnimation(2*_character.animation[_animationClip[10].name].clip.length - 0.5f));
				
			}																	
		}	
		
		// The player moves up to 40 units per second toward the pending offset, and the offset
		// shrinks by the same step. One 5.5 unit lane change therefore takes about 0.14 s (5.5 /
		// 40).
		transform.position = Vector3.MoveTowards(transform.position, transform.position + finalPosition, 40f*Time.deltaTime);
		finalPosition = Vector3.MoveTowards(finalPosition, Vector3.zero, 40f*Time.deltaTime);
		
	}
	
	/// <summary>
	/// This runs for every controller contact, including the ground. Tags decide the outcome, and
	/// the last block ends a jump on any contact.
	/// </summary>
	void OnControllerColliderHit(ControllerColliderHit hit) {

		if (hit.collider.gameObject.tag == "Zombie") {
			// Rolling, kicking, or either state slot holding Sprinter or Invincible lets the
			// player pass through: the zombie's collider becomes a trigger. Zombie triggers are
			// then scored in OnTriggerEnter.
			if(playerAnimation == PlayerAnimations.Roll || mainScript.playerState == PlayerState.Sprinter ||
			   	mainScript.playerStateTwo == PlayerState.Sprinter ||
			   	mainScript.playerState == PlayerState.Invincible ||
			   	mainScript.playerStateTwo == PlayerState.Invincible ||
				playerAnimation == PlayerAnimations.Kick){
				
				hit.collider.isTrigger = true;
				audioMngr.ZombieKill();
			}else if(zombieChase.isZombieVisible){
				
				// If the chasing zombie is already visible, this hit ends the game.
				mainScript.gameState = GameState.GameOver;
				audioMngr.PlayerKill();
				playerAnimation = PlayerAnimations.DeadTwo;
				
			}
			else
			{
				// Otherwise the player staggers, blinks for about 2 s and calls MoveZombie. The
				// collider becomes a trigger so the player runs through it, and OnTriggerExit
				// makes it solid again only for Obstacles.
				playerAnimation = PlayerAnimations.Hit;
				
				StartCoroutine(ResetAnimation(_character.animation[_animationClip[5].name].clip.length - 0.5f));
				StartCoroutine(blinkEffect());
				zombieChase.MoveZombie();
				
				hit.collider.isTrigger = true;
			}
		}
		
		
		if (hit.collider.gameObject.tag == "LCollider") {

			// An LCollider contact ends the game no matter which power-up is active.
			mainScript.gameState = GameState.GameOver;
						
			audioMngr.PlayerKill();
			
			playerAnimation = PlayerAnimations.DeadOne;
			shiftPoint = true;

			// Adds one to the saved "Turn" counter. GetInt returns 0 when the key is absent, so
			// the first death stores 1.
			PlayerPrefs.SetInt("Turn",PlayerPrefs.GetInt("Turn") +1);

			// Power-up visuals are taken down and the character model is shown for the death
			// animation.
			if (mainScript.playerState == PlayerState.Sprinter || mainScript.playerState == PlayerState.Invincible)
			{
				shieldPowerGO.active = false;
                tornedo.SetActiveRecursively(false);
                _character.gameObject.SetActiveRecursively(true);
			}
		}
		
		if (hit.collider.gameObject.tag == "Obstacles") {
			if(mainScript.playerState == PlayerState.Invincible ||
			   mainScript.playerStateTwo == PlayerState.Invincible ||
			   mainScript.playerState == PlayerState.Sprinter ||
			   mainScript.playerStateTwo == PlayerState.Sprinter
			   ){
				
				// When powered up, the player switches off the whole obstacle, meaning the hit
				// collider's parent.
				hit.collider.transform.parent.gameObject.SetActiveRecursively(false);
				
			}else if(zombieChase.isZombieVisible){
				mainScript.gameState = GameState.GameOver;
				audioMngr.PlayerKill();
				playerAnimation = PlayerAnimations.DeadTwo;
				blobShadow.active = false;
                // The logged event text depends on the obstacle parent's name. Any name other than
                // the two checked is logged as stone.
                if (hit.transform.parent.name == "Drum")
                {
                    clickManagerScript.mNerdFlurry.LogEvent("Obstacle hit by Drum", false);
                }
                else if (hit.transform.parent.name == "BarricadeSmall_1")
                {
                    clickManagerScript.mNerdFlurry.LogEvent("Obstacle hit by small Barricade", false);
                }
                else
                {
                    clickManagerScript.mNerdFlurry.LogEvent("Obstacle hit by stone", false);
                }
				
			}
			else
			{
				playerAnimation = PlayerAnimations.Hit;
				// A non-fatal obstacle hit uses the same stagger, blink and chaser move as a
				// zombie hit, plus the grab effect's hit animation.
				grabAnimationGo.SetActiveRecursively(true);
				grabAnimationGo.GetComponent<GrabAnimation>().StartHitAnim();	
				StartCoroutine(ResetAnimation(_character.animation[_animationClip[5].name].clip.length - 0.5f));
				StartCoroutine(blinkEffect());
				zombieChase.MoveZombie();
				
				hit.collider.isTrigger = true;
			}
		}
		
		// Any contact while jumping, ground included, sets the animation to None so the next
		// Update turns it into Run.
		if (playerAnimation == PlayerAnimations.Jump && isJumping) {
			playerAnimation = PlayerAnimations.None;
			isJumping = false;
		}
	}

	/// <summary>
	/// Hides the given object after 0.5 s, then records one LukaHit.
	/// </summary>
	IEnumerator DeactivateLukaGO(GameObject _lukaGO){
		yield return new WaitForSeconds(0.5f);
		_lukaGO.SetActiveRecursively(false);
		scoreManager.LukaHit(1);
	}
	/// <summary>
	/// Leaving a Turn zone closes the window in which a left swipe means a turn. Leaving an
	/// obstacle makes its collider solid again, undoing the pass-through set on a hit.
	/// </summary>
	void OnTriggerExit(Collider col){
       	if (col.tag == "Turn")
       	{
			isTurnStarted = false;
		}
		
		if(col.tag=="Obstacles")
		{
				col.isTrigger = false;
		}
	}
	
	void OnCollisionEnter(Collision _collider)
	{
		
	}
	
	/// <summary>
	/// Acts on the entered object's tag. Each power-up is taken only when at least one of the two
	/// state slots is Normal.
	/// </summary>
	void OnTriggerEnter(Collider _collider) {

		if (_collider.gameObject.tag == "Zombie") 
		{
			if(playerAnimation == PlayerAnimations.Roll || mainScript.playerState == PlayerState.Sprinter ||
			   mainScript.playerStateTwo == PlayerState.Sprinter ||
			   mainScript.playerState == PlayerState.Invincible ||
			   mainScript.playerStateTwo == PlayerState.Invincible ||
			   playerAnimation == PlayerAnimations.Kick){

				// The zombie is launched mostly along its own forward axis with a little lift, (up
				// + 8·forward) normalized, at force 10000, and spun with torque 500 about its
				// right axis.
				Vector3 dir = (_collider.transform.up + _collider.transform.forward * 8).normalized;
				Vector3 pvt = _collider.transform.right;
		
				_collider.rigidbody.AddForce( dir * 10000);
				_collider.rigidbody.AddTorque(pvt*500);
				
				// Each zombie knocked away is worth 15 coins and one LukaHit.
				scoreManager.CoinsCollected(15);
				
				scoreManager.LukaHit(1);				

			}
		}

       	if (_collider.tag == "Turn")
       	{
			isTurnStarted = true;
		}		
		
		// Turn markers are acted on only after a left swipe in a Turn zone, or while Invincible or
		// Sprinter is active, so those power-ups take corners without a swipe.
		if(isTurn || mainScript.playerState == PlayerState.Invincible || mainScript.playerStateTwo == PlayerState.Invincible || mainScript.playerStateTwo == PlayerState.Sprinter || mainScript.playerState == PlayerState.Sprinter ) {
			// Each lane has its own pair of tags: TurnX1 starts the turn toward that lane's LaneX2
			// sibling, and TurnX2 finishes it.
			if(playerLane == 0)
			{
				if(_collider.tag == "Turn01")
       			{
						target = _collider.gameObject;
						nextTarget = _collider.transform.parent.FindChild("Lane02").gameObject;
						turn0[1]               = true;					
						
				}									
       			if(_collider.tag == "Turn02")
				{
  		        		// Finishing a turn snaps x and z to the marker while keeping height, takes
  		        		// the marker's rotation and restores gravity 100.
  		        		transform.position = new Vector3(_collider.transform.position.x,transform.position.y,_collider.transform.position.z);
		        		
	  		        transform.rotation = _collider.transform.rotation;
	 		        
			        	moveDirection = collider.transform.forward * speed; 
			        	gravity         = 100;
			        	isTurn        = false;
			        	
			        	
			        	// All lane flags and startTurn are cleared, so Update stops lerping and
			        	// controller movement resumes.
			        	turn0[1]               = false;
						turn1[1]               = false;
						turn2[1]               = false;
						
			        	startTurn     = false;
			        	
        		}
			}
			
			if(playerLane == 1)
			{
				if(_collider.tag == "Turn11")
       			{
						target = _collider.gameObject;
						nextTarget = _collider.transform.parent.FindChild("Lane12").gameObject;
						turn1[1]               = true;
				}
										
       			if(_collider.tag == "Turn12")
				{
  		        		// Lane 1 finishes its turn the same way, on its own Turn12 marker.
  		        		transform.position = new Vector3(_collider.transform.position.x,transform.position.y,_collider.transform.position.z);
		        		
	  		        transform.rotation = _collider.transform.rotation;
			        
			        	moveDirection = collider.transform.forward * speed; 
			        	gravity         = 100;
			        	isTurn        = false;
			        	
			        	
			        	turn0[1]               = false;
						turn1[1]               = false;
						turn2[1]               = false;
						
			        	startTurn     = false;
			        	
        		}
			}
			
			if(playerLane == 2)
			{
				if(_collider.tag == "Turn21")
       			{
						target = _collider.gameObject;
						nextTarget = _collider.transform.parent.FindChild("Lane22").gameObject;
						turn2[1]               = true;
				}
				
       			if(_collider.tag == "Turn22")
				{
  		        		// Lane 2 finishes its turn the same way, on its own Turn22 marker.
  		        		transform.position = new Vector3(_collider.transform.position.x,transform.position.y,_collider.transform.position.z);
		        		
	  		        transform.rotation = _collider.transform.rotation;
			        
			        	moveDirection = collider.transform.forward * speed; 
			        	gravity         = 100;
			        	isTurn        = false;
			        	
			        	
			        	turn0[1]               = false;
						turn1[1]               = false;
						turn2[1]               = false;
						
			        	startTurn     = false;
			        	
        		}
			}
			
		}
		
		if (_collider.gameObject.tag == "Multiplier") {
			
			// The pickup is consumed only if a state slot is Normal. Otherwise it stays active and
			// nothing happens.
			if (mainScript.playerState == PlayerState.Normal || mainScript.playerStateTwo == PlayerState.Normal) {
				_collider.gameObject.SetActiveRecursively(false);
				mainScript.SetPlayerState(PlayerState.DoubleScorer);
				grabAnimationGo.SetActiveRecursively(true);
				grabAnimationGo.GetComponent<GrabAnimation>().StartPowerupAnim();				
				// The duration bonus is three times the store level; for example, level 2 gives a
				// timeIncrement of 6.
				mainScript.timeIncrement = _store.GetScoreMultiplierTimeLevel() * 3;
				audioMngr.PowerUpSound();
			}
		}

		if (_collider.gameObject.tag == "CoinDouble") {
			
			if (mainScript.playerState == PlayerState.Normal || mainScript.playerStateTwo == PlayerState.Normal) {
				_collider.gameObject.SetActiveRecursively(false);
				mainScript.SetPlayerState(PlayerState.CoinDoubler);
				grabAnimationGo.SetActiveRecursively(true);
				grabAnimationGo.GetComponent<GrabAnimation>().StartPowerupAnim();	
				mainScript.timeIncrement = _store.GetCoinDoubleTimeLevel() * 3;
				audioMngr.PowerUpSound();
			}
		}

		if (_collider.gameObject.tag == "Magnet") {
			if (mainScript.playerState == PlayerState.Normal || mainScript.playerStateTwo == PlayerState.Normal) {
				_collider.gameObject.SetActiveRecursively(false);
				mainScript.SetPlayerState(PlayerState.Magnetron);

				// The wrist prop is shown here, and Update hides it again once Magnetron leaves
				// both state slots.
				magnetDummy.active = true;
								
				grabAnimationGo.SetActiveRecursively(true);
				grabAnimationGo.GetComponent<GrabAnimation>().StartPowerupAnim();	
				mainScript.timeIncrement = _store.GetMagnetTimeLevel() * 3;
				audioMngr.PowerUpSound();
			}
		}
		

		
		if (_collider.gameObject.tag == "Sprinter") {	
			if (mainScript.playerState == PlayerState.Normal || mainScript.playerStateTwo == PlayerState.Normal) {	
				_collider.gameObject.SetActiveRecursively(false);
				mainScript.SetPlayerState(PlayerState.Sprinter);
				// Sprinter hides the shield object and sets playerSpeed to 70, which the next
				// frame copies into speed. It also shows the tornado.
				shieldObj.SetActiveRecursively(false);
				mainScript.playerSpeed = 70;
				audioMngr.PowerUpSound();
				mainScript.timeIncrement = _store.GetSprintTimeLevel() * 3;
                tornedo.SetActiveRecursively(true);
				// The character is restored after 7 + 3·level seconds; for example, level 2 gives
				// 13 s.
				Invoke("ActivateCharacter", 7 + (_store.GetSprintTimeLevel() * 3));
			}
		}

		if (_collider.gameObject.tag == "Shield") {			
			if (mainScript.playerState == PlayerState.Normal || mainScript.playerStateTwo == PlayerState.Normal) {
				_collider.gameObject.SetActiveRecursively(false);
				mainScript.SetPlayerState(PlayerState.Invincible);
				// The shield power-up hides the boost object, resets the shield texture to index 0
				// and shows the shield effect.
				boostObj.SetActiveRecursively(false);
				shieldPowerGO.GetComponent<ShieldAnim>().ChangeTexture(0);
				
				shieldPowerGO.active = true;
				grabAnimationGo.SetActiveRecursively(true);
				grabAnimationGo.GetComponent<GrabAnimation>().StartPowerupAnim();	
				
				audioMngr.PowerUpSound();
				mainScript.timeIncrement = _store.GetShieldTimeLevel() * 3;
				// The shield effect is hidden after 7 + 3·level seconds.
				Invoke("ActivateCharacterShield", 7 + (_store.GetShieldTimeLevel() * 3));
			}
		}

		// A "Coins" object stays active here, while a CoinPat object below is switched off. Both
		// add one coin.
		if (_collider.gameObject.tag == "Coins") {
			// The grab effect starts only if it is not already showing, so a row of coins does not
			// restart it.
			if(grabAnimationGo.active ==false)
			{
				grabAnimationGo.SetActiveRecursively(true);
				grabAnimationGo.GetComponent<GrabAnimation>().StartCoinAnim();	
			}			
			
			audioMngr.CollectCoinSound();
			scoreManager.CoinsCollected(1);
		}
		if(_collider.gameObject.tag == "CoinPat")
		{
			_collider.gameObject.active = false;
			if(grabAnimationGo.active ==false)
			{
				grabAnimationGo.SetActiveRecursively(true);
				grabAnimationGo.GetComponent<GrabAnimation>().StartCoinAnim();	
			}			
			
			audioMngr.CollectCoinSound();
			scoreManager.CoinsCollected(1);
		}
		
		// These tags are score zones that count a jumped or rolled barricade.
		if (_collider.gameObject.tag == "JumpObs") {
			scoreManager.BarricadeJump(1);
		}
		if (_collider.gameObject.tag == "RollObs") {
			scoreManager.LargeBarricadeRoll(1);
		}
	}

	/// <summary>
	/// Plays the clip for playerAnimation on every frame. None, and any value not listed, start
	/// nothing new.
	/// </summary>
	void ManageAnimations() {
		if (playerAnimation == PlayerAnimations.Run) {
			PlayRunAnimation();
		}
		else if (playerAnimation == PlayerAnimations.Jump) {
			PlayJumpAnimation();
		}
        else if (playerAnimation == PlayerAnimations.Roll) {
            PlayRollAnimation();
        }
		else if (playerAnimation == PlayerAnimations.DeadOne) {
			PlayDeathAnimation();
		}
		else if (playerAnimation == PlayerAnimations.DeadTwo) {
			PlayDeathAnimationTwo();
		}
		else if (playerAnimation == PlayerAnimations.Hit) {
			PlayHitAnimation();
		}
		else if (playerAnimation == PlayerAnimations.LeftStep) {
			PlayStepLeftAnimation();
		}
		else if (playerAnimation == PlayerAnimations.RightStep) {
			PlayStepRightAnimation();
		}
		else if (playerAnimation == PlayerAnimations.Kick) {
			PlayKickAnimation();
		}
	}

	void InitializeAnimationSpeeds() {

		// Jump clips 1 and 2, one of which each jump picks into jumpAnimIdx.
		_character.animation[_animationClip[1].name].speed = jumpAnimSpeed;
		// ClampForever holds the last jump frame until a contact ends the jump.
		_character.animation[_animationClip[1].name].wrapMode = WrapMode.ClampForever;		
		_character.animation[_animationClip[2].name].speed = jumpAnimSpeed;
		_character.animation[_animationClip[2].name].wrapMode = WrapMode.ClampForever;
		
		_character.animation[_animationClip[4].name].speed = 0.5f;
		_character.animation[_animationClip[4].name].wrapMode = WrapMode.Once;
		
		
		// Run loops for as long as it is current; death, hit and kick clips play once.
		_character.animation[_animationClip[0].name].speed = runAnimSpeed;
		_character.animation[_animationClip[0].name].wrapMode = WrapMode.Loop;

		
		_character.animation[_animationClip[6].name].speed = runAnimSpeed;
		_character.animation[_animationClip[6].name].wrapMode = WrapMode.Once;
		
		_character.animation[_animationClip[7].name].speed = runAnimSpeed;
		_character.animation[_animationClip[7].name].wrapMode = WrapMode.Once;


		_character.animation[_animationClip[5].name].speed = hitAnimSpeed;
		_character.animation[_animationClip[5].name].wrapMode = WrapMode.Once;
		
		
		
		// Steps hold their last frame until ResetAnimation brings back Run.
		_character.animation[_animationClip[8].name].speed = stepAnimSpeed;
		_character.animation[_animationClip[8].name].wrapMode = WrapMode.ClampForever;
		
		_character.animation[_animationClip[9].name].speed = stepAnimSpeed;
		_character.animation[_animationClip[9].name].wrapMode = WrapMode.ClampForever;
		
		// The kick runs at speed 0.8, so a 1 s clip lasts 1.25 s.
		_character.animation[_animationClip[10].name].speed = 0.8f;
		_character.animation[_animationClip[10].name].wrapMode = WrapMode.Once;

	}
	
	void PlayJumpAnimation() {
		// Plays whichever of jump clips 1 and 2 the current jump picked.
		_character.animation.Play(_animationClip[jumpAnimIdx].name);	
	}
	
	void PlayRollAnimation() {
		// Run and roll cross-fade from the current clip. The other clips Play directly, and the
		// two deaths stop all other clips first.
		_character.animation.CrossFade(_animationClip[4].name);
	}
	
	void PlayRunAnimation() {
		_character.animation.CrossFade(_animationClip[0].name);
	}

	void PlayDeathAnimation() {
		_character.animation.Play(_animationClip[6].name,PlayMode.StopAll);
	}
	
	void PlayDeathAnimationTwo() {
		_character.animation.Play(_animationClip[7].name,PlayMode.StopAll);
	}
	void PlayHitAnimation() {
		_character.animation.Play(_animationClip[5].name);	
	}
	
	void PlayStepRightAnimation() {
		_character.animation.Play(_animationClip[8].name);	
	}
	
	void PlayStepLeftAnimation() {
		_character.animation.Play(_animationClip[9].name);	
	}
	
	void PlayKickAnimation() {
		_character.animation.Play(_animationClip[10].name);	
	}

	/// <summary>
	/// Invoked when the sprint ends: hides the tornado and shows the character again.
	/// </summary>
	void ActivateCharacter()
	{
        tornedo.SetActiveRecursively(false);
        _character.gameObject.SetActiveRecursively(true);
	}

	void ActivateCharacterShield()
	{
		shieldPowerGO.active = false;
	}

	/// <summary>
	/// Flashes the character for 10 cycles of 0.1 s normal and 0.1 s transparent, about 2 s in all.
	/// </summary>
	IEnumerator blinkEffect()
	{
		// Characters 0 and 1 swap whole materials with transparentMat. The other model keeps its
		// material and swaps its shader and texture instead, then restores both.
		if(charSelect == 0 || charSelect == 1)
		{
			Material charMat = _character.FindChild("low_poly3").gameObject.renderer.material;
			Shader charShader = _character.FindChild("low_poly3").gameObject.renderer.material.shader;
			for(int i = 0 ; i < 10 ; i++)
			{
				_character.FindChild("low_poly3").gameObject.renderer.material = charMat;
				
				yield return new WaitForSeconds(0.1f);
							
				_character.FindChild("low_poly3").gameObject.renderer.material = transparentMat;
    			
				yield return new WaitForSeconds(0.1f);
				
			}
			
			_character.FindChild("low_poly3").gameObject.renderer.material.shader = charShader;			
			_character.FindChild("low_poly3").gameObject.renderer.material = charMat;
		}
		else
		{
			Material charMat = _character.FindChild("girl").gameObject.renderer.material;

			Texture charTex = charMat.mainTexture;
			Shader charShader = charMat.shader;
			Shader transparentShader = transparentMat.shader;
			for(int i = 0 ; i < 10 ; i++)
			{
				charMat.shader = transparentShader;
				charMat.mainTexture = transparentTex;
				
				yield return new WaitForSeconds(0.1f);
							
				charMat.shader = charShader;
				charMat.mainTexture = charTex;
    			
				yield return new WaitForSeconds(0.1f);
				
			}
			
			charMat.shader = charShader;
			charMat.mainTexture = charTex;			
		}
	}
    
	IEnumerator runSound()
	{
		// Every 5 s, while Run is the current animation, this calls Running. It stops once the
		// game is over.
		while (mainScript.gameState != GameState.GameOver) {
			if(playerAnimation== PlayerAnimations.Run)
			{
				audioMngr.Running();
			}			
			yield return new WaitForSeconds(5f);	
		}
	}
}
