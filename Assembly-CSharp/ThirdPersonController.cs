using UnityEngine;
using System;
using System.Collections;
using Rewired;
using Rewired.ControllerExtensions;
using HighlightingSystem;


[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(SphereCollider))]
[RequireComponent(typeof(CapsuleCollider))]

public class ThirdPersonController : MonoBehaviour
{
	#region Declarations
	//secondary player specs  
	[HideInInspector] public Player input;
	public string playerID;
	public bool vibrationOn;
	[HideInInspector] public bool portalDie;
	[HideInInspector] public Vector3 portalVelo;
	[HideInInspector] public bool died;
	Vector3 zeroVelocity;

	//animation handling variables
	Vector3 rbtogo;

	//audio handling variables
	Animations currentAnim;
	AudioSource sounds;
	AudioSource soundsAlt;
	AudioSource climbSounder;
	AudioSource footSteps;
	AudioSource foleySound;
	Animator parentAnim;

	//awareness variables
	[HideInInspector] public bool againstAWall;
	[HideInInspector] public bool fPVing;
	[HideInInspector] public bool jumping;
	[HideInInspector] public bool onGround;
	bool startedJump;
	[HideInInspector] public CapsuleCollider capCol;
	[HideInInspector] public SphereCollider sphereCol;
	[HideInInspector] public float cHeight;
	[HideInInspector] public float cRad;
	Rigidbody rb;
	bool hasLandedThisFrame;

	//blob shadow variables
	public GameObject characterModelObject;

	public bool useBlobShadow;
	[SerializeField] GameObject blobShadow;
	GameObject blobShadowFollow;

	//character hierarchy variables
	public GameObject rootBoneGameObject;
	public GameObject[] fPVHiddenMeshes;
	public GameObject fpvBonePosition;

	//movement and objectGrab handling
	public GameObject characterRightHand;
	public GameObject characterLeftHand;
	public SkinnedMeshRenderer leftArmMesh;
	public SkinnedMeshRenderer rightArmMesh;
	PunchCollision leftHand;
	PunchCollision rightHand;
	[HideInInspector] public GameObject pickUpPos;
	[HideInInspector] public GameObject gunPos;
	public float clickDistance;
	public float clickRadius;
	float addedForwardDist;
	float addedUpDist;
	bool inRelease;
	bool nothingToHold;
	public float climbUpSpeed;
	public float throwForce;
	[HideInInspector] public bool capSpeed;
	[HideInInspector] public GameObject currentObj;
	Rigidbody currentObjRB;
	ObjectUsage useObj;
	FixedJoint joint;
	int punchIt;
	Vector3 prevDir;
	float forwardAngle;
	bool braking;
	float turnSpeed;
	float angleToRot;
	bool onSteepGround;
	Vector3 targDir;
	float targAngle;
	float targDot;

	//collision layers
	[SerializeField]
	int characterCollisionLayer;
	[SerializeField]
	int groundCollisionLayer;
	[SerializeField]
	int slopesCollisionLayer;

	//moveSpeed variables
	public float gravityIntesnity;
	public float maxSpeed;
	float locoSpeed;
	public float walkSpeed;
	float sprinting;
	float currentSpeed;
	public float acceleration; //storage var
	float accel;

	//first person view variables
	public float hangingMoveSpeed;

	//audio clips
	AudioClip tempStep;
	int stepInt;
	int prevStepInt;
	bool stepDelay;
	bool firstStep;
	int groundID;
	bool foundMat;
	GameObject prevGround;
	[SerializeField]
	AudioClip crouchSound;
	[SerializeField]
	AudioClip highlightedSound;
	[SerializeField]
	AudioClip ladderSound;
	[SerializeField]
	AudioClip throwSound;
	[SerializeField]
	AudioClip throwSound2;
	[SerializeField]
	AudioClip throwSound3;
	int throwIt;
	[SerializeField]
	AudioClip burpSound;
	[SerializeField]
	AudioClip grabSound;

	//fall dust
	[SerializeField]
	GameObject feetDust;
	ParticleSystem.EmissionModule feetDustEM;
	int jumpSIt;
	int landSIt;
	int climbSIt;

	//----------Ability Toggle section----------
	public bool crouchFunction;
	public bool jumpFunction;
	public bool midAirMovement;
	public bool onButtonJumping;
	public bool ledgeGrabbing;
	public bool ledgeClimbing;
	public bool onButtonLedgeClimb;
	public bool boxPushing;
	//----------------------------------------
	public float crawlSpeed;
	[HideInInspector] public float originalMoveSpeed;
	public float airMomentum;
	public float airMoveSensitivity;
	float tempTurnS;
	[Range(0f, 1f)]
	public float walkableSlopeTolerence;
	Vector3 forwardBeforeRoll;
	public int amountOfJumps;
	[HideInInspector] public bool canFPV;

	//jumping:unity equivalent - beware AddForce works completely differently to velocity and uses force over time, NOT just force

	//storage for the jumpType chosen
	int jumpType;
	//continuous jumping - player can jump again if they land within the 3rd of a second

	//normal jump variables
	bool canDoNextJump;
	bool dontTripleJump;
	float dirMag;
	int jumpNo;
	float skinWidth;
	float addedSpeed;
	float jumpImpulse;
	bool stoppedMidAir;
	bool lockDirection;

	[Serializable]
	public class JumpForce
	{
		public string jumpName;
		public float forceAmount;
		}
	public JumpForce[] jumpForces = new JumpForce[3];

	//roll
	float rollY;
	bool slowFall;

	//first person view check bools
	[HideInInspector] public bool inACutscene;
	[HideInInspector] public Vector3 cutsceneLookAtPos;
	[HideInInspector] public string currentNPCName;

	//storage for input
	[HideInInspector] public float leftX;  //storage for LeftJoystick Input X
	[HideInInspector] public float leftY;  //storage for LeftJoystick Input Y
	[HideInInspector] public Vector3 direction; //storage for movement direction
	Vector3 newDir;

	bool hasUnClicked;

	//other misc
	bool huggingWall;
	[HideInInspector] public CameraFollower cam;
	Vector3 gravityDirection;
	float gravityFactor;
	bool onIncline;
	[HideInInspector] public bool slidingDownSlope;
	bool startedSliding;
	Vector3 slidingDir;
	bool slideDelay;
	bool backOnSlope;
	bool startedDelay;
	[HideInInspector] public GameObject relative; //this will be rotated accordingluy for movment relative to camera direction
	[HideInInspector] public bool delayed; //bool for slight land delay for other actions
	bool prolongJumpDelay;
	Vector3 midPointLedge;
	[HideInInspector] public bool onLedge;
	bool onLedgeAdjusted;
	float distCalc;
	bool lowJump;
	bool midLedgeGrab;
	bool highLedgeGrab;
	bool inCoRout;
	bool jumpToGrab;
	bool pullUp;
	bool grabWhileFalling;
	bool fallDelay;
	[HideInInspector] public bool againstWall;
	float holdTimer;

	//box collision handling
	[HideInInspector] public bool againstBox;
	BoxCollider currentBox;
	//box pushing
	[HideInInspector] public bool isInPush;
	bool isPushing;
	bool startedPush;
	bool pushDelay;
	Rigidbody boxRB;
	Vector3 boxPos;
	Vector3 origBoxPos;
	float vecBoxDist;
	float boxDist;
	bool boxPushAdjust;
	float boxTravelDist;
	float boxABDist;
	float pushYDir;
	float pushXDir;
	float pushSignDir;
	bool cannotBePushed;
	AudioSource boxSound;

	//animation bool lock
	[HideInInspector] public bool masterBool;

	//raylayer masks
	[SerializeField]
	LayerMask whatIsGround;
	[SerializeField]
	LayerMask whatIsSlope;
	[SerializeField]
	LayerMask whatIsACollision;
	public LayerMask whatIsClickable;
	public LayerMask whatIsPortal;
	public LayerMask whatIsClimbable;

	//used for linecasting backwards at slopes
	[HideInInspector] public Animator anim;
	Transform rayA;
	Transform rayB;
	RaycastHit rayHitB;
	RaycastHit rayHitC2;
	Transform rayD;
	RaycastHit rayHitD;
	Transform rayE;
	RaycastHit rayHitForward;

	RaycastHit rayCollide1;
	RaycastHit rayCollide2;
	RaycastHit rayCollide3;
	RaycastHit boxHit;

	RaycastHit rayCrouch;
	RaycastHit wallHit;
	RaycastHit rayHitClick;
	Ray clickRay;

	Vector3 rayNormal;
	bool firstPass;

	//crouch checks
	[HideInInspector] public bool isPaused;
	[HideInInspector] public bool isCrouching;
	[HideInInspector] public bool crouchDelay;
	[HideInInspector] public bool isUnderCollision;
	bool putIntoFPV;
	bool ledgeDelay;

	//slopeRotation
	GameObject slideRelative;
	GameObject dRelative;

	//punches
	public AudioClip punch1;
	public AudioClip punch2;
	public AudioClip punch3;

	//Highlighting
	[HideInInspector] public bool clickCheck;
	int clickA;
	float clickB;
	float clickC;
	int clickD;
	[HideInInspector]public Highlighter curHighlighted;
	Highlighter tempHighlighted;
	bool isLever;
	ActivateLever curLever;

	//landSounds
	public AudioClip woodLandSound;
	public AudioClip stoneLandSound;
	public AudioClip tileLandSound;
	public AudioClip groundLandSound;
	public AudioClip grassLandSound;
	public AudioClip snowLandSound;
	public AudioClip metalLandSound;
	public AudioClip sandLandSound;
	public AudioClip waterLandSound;
	public AudioClip rockLandSound;
	public AudioClip dirtLandSound;
	[SerializeField]AudioClip bigLandSound;
	[SerializeField]AudioClip bigLandSound2;
	public float landDistance;
	float landDist;
	float climbDist;
	bool movedUpLedge;
	bool objJustPickedUp;
	float boxDrag;
	float boxAng;
	float jumpInt;
	Rigidbody currentPPRB;
	//footSounds
	[SerializeField]
	AudioClip[] cementFootSteps = new AudioClip[4];
	[SerializeField]
	AudioClip[] woodFootSteps = new AudioClip[4];
	[SerializeField]
	AudioClip[] stoneFootSteps = new AudioClip[4];
	[SerializeField]
	AudioClip[] tileFootSteps = new AudioClip[4];
	[SerializeField]
	AudioClip[] groundFootSteps = new AudioClip[4];
	[SerializeField]
	AudioClip[] grassFootSteps = new AudioClip[4];
	[SerializeField]
	AudioClip[] snowFootSteps = new AudioClip[4];
	[SerializeField]
	AudioClip[] metalFootSteps = new AudioClip[4];
	[SerializeField]
	AudioClip[] sandFootSteps = new AudioClip[4];
	[SerializeField]
	AudioClip[] waterFootSteps = new AudioClip[4];
	[SerializeField]
	AudioClip[] rockFootSteps = new AudioClip[4];
	[SerializeField]
	AudioClip[] dirtFootSteps = new AudioClip[4];
	[SerializeField]
	AudioClip[] foleySounds = new AudioClip[6];
	//materials
	string[] cementMaterials = new string[3];//-----0
	string[] woodMaterials = new string[3];//-------1
	string[] stoneMaterials = new string[3];//------2
	string[] tileMaterials = new string[3];//-------3
	string[] groundMaterials = new string[3];//-----4
	string[] grassMaterials = new string[4];//-----5
	string[] snowMaterials = new string[3];//------6
	string[] metalMaterials = new string[8];//-----7
	string[] sandMaterials = new string[3];//-----8
	string[] waterMaterials = new string[4];//----9
	string[] rockMaterials = new string[7];//----10
	string[] dirtMaterials = new string[1];//-----11

	//jumpsounds
	[SerializeField]
	AudioClip[] jumpSounds = new AudioClip[3];//jump sounds
	[SerializeField]
	AudioClip[] landSounds = new AudioClip[3];//land sounds

	[SerializeField]
	AudioClip[] climbSounds = new AudioClip[3]; //ledge grab sounds

	Vector2[] clickPos = new Vector2[25];
	GameObject currentLadder;
	bool onLadder;

	GameObject portalPoint;

	//Animations
	[HideInInspector] public bool isDriving;
	Vector3 pickUpOrigPos;
	Vector3 gunPosOrigPos;
	Quaternion origRotation;

	#endregion
	void Start ()
	{
		currentAnim = GameObject.FindWithTag ("Handler").GetComponent <Animations> ();
		input = ReInput.players.GetPlayer (playerID);
		AudioSource[] audioS = GetComponents<AudioSource> ();
		sounds = audioS [0];
		soundsAlt = audioS [1];
		footSteps = audioS [2];
		climbSounder = audioS [4];
		foleySound = audioS [5];
		feetDustEM = feetDust.GetComponent<ParticleSystem> ().emission;
		feetDustEM.enabled = false;
		capCol = GetComponent<CapsuleCollider> ();
		sphereCol = GetComponent<SphereCollider> ();
		cHeight = capCol.bounds.size.y;
		cRad = (capCol.bounds.size.x) / 2;
		sphereCol.center = new Vector3 (0, -cHeight / 2 + cRad);
		sphereCol.radius = (cRad);


		leftHand = characterLeftHand.gameObject.GetComponent<PunchCollision> ();
		rightHand = characterRightHand.gameObject.GetComponent<PunchCollision> ();

		GameObject followMe = new GameObject ();
		followMe.name = "FollowMe";

		followMe.transform.parent = transform;
		followMe.transform.localPosition = new Vector3 (0, cHeight / 2 * 0.875f, 0);

		GameObject alternateFollowMe = new GameObject ();
		alternateFollowMe.name = "AltFollowMe";
		alternateFollowMe.transform.parent = transform;

		GameObject ledgeFollowMe = new GameObject ();
		ledgeFollowMe.name = "LdgFollowMe";
		ledgeFollowMe.transform.parent = transform;
		ledgeFollowMe.transform.localPosition = new Vector3 (0, cHeight / 2 * 0.875f, 0);
		ledgeFollowMe.transform.parent = rootBoneGameObject.transform;


		//storage for the raycasts
		GameObject dummyCastA = new GameObject ();
		dummyCastA.name = "RayA";
		dummyCastA.transform.parent = transform;
		dummyCastA.transform.localPosition = Vector3.zero;

		GameObject dummyCastB = new GameObject ();
		dummyCastB.name = "RayB";
		dummyCastB.transform.parent = transform;
		dummyCastB.transform.localPosition = new Vector3 (0, -cHeight / 4, -(0.515625f * cRad));  //equals 0.33f units

		GameObject dummyCastC = new GameObject ();
		dummyCastC.name = "RayC";
		dummyCastC.transform.parent = transform;
		dummyCastC.transform.localPosition = new Vector3 (0, -cHeight / 4, (1.03125f * cRad)); //equals 0.66f units

		GameObject dummyCastD = new GameObject ();
		dummyCastD.name = "RayD";
		dummyCastD.transform.parent = transform;
		dummyCastD.transform.localPosition = new Vector3 (0, cHeight, 1.5f * cRad); //equals 0.96f units

		GameObject dummyCastE = new GameObject ();
		dummyCastE.name = "RayE";
		dummyCastE.transform.parent = transform;
		dummyCastE.transform.localPosition = new Vector3 (0, cHeight * 1.255f, 0.6015625f * cRad); //equals 0.385f units

		rayCrouch = new RaycastHit ();
		wallHit = new RaycastHit ();

		rb = GetComponent<Rigidbody> ();

		if (Camera.main != null) {
			cam = Camera.main.GetComponent<CameraFollower> ();
			pickUpPos = cam.transform.FindChild ("PickUp").gameObject;
			gunPos = cam.transform.FindChild ("GunPos").gameObject;
		}

		relative = new GameObject ();
		relative.name = "Relative";
		if (cam != null) {
			relative.transform.position = cam.transform.position;
			relative.transform.rotation = new Quaternion (0, cam.transform.rotation.y, 0, cam.transform.rotation.w);
		}

		slideRelative = new GameObject ();
		slideRelative.name = "SlideRelative";

		dRelative = new GameObject ();
		dRelative.name = "dRelative";

		Animator[] animA = GetComponentsInChildren<Animator> ();
		parentAnim = animA [0];
		anim = animA [1];

		rb.centerOfMass = new Vector3 (0, -cHeight / 2 + cRad, 0);
		originalMoveSpeed = maxSpeed;//set storage movespeed to the original move speed
		skinWidth = cRad;
		rayA = dummyCastA.transform;
		rayB = dummyCastB.transform;
		rayHitB = new RaycastHit ();
		rayHitC2 = new RaycastHit ();
		rayD = dummyCastD.transform;
		rayHitD = new RaycastHit ();
		rayE = dummyCastE.transform;
		rayHitForward = new RaycastHit ();
		boxHit = new RaycastHit ();
		rayHitClick = new RaycastHit ();
		clickRay = new Ray ();
		delayed = true;
		jumpNo = 0;
		slidingDir = Vector3.zero;
		slideDelay = true;
		currentNPCName = string.Empty;

		canFPV = true;

		zeroVelocity = Vector3.zero;

		rb.interpolation = RigidbodyInterpolation.None;

		cementMaterials [0] = "Cement";
		cementMaterials [1] = "Cement1";
		cementMaterials [2] = "Cement2";
		woodMaterials [0] = "Wood";
		woodMaterials [1] = "Wood1";
		woodMaterials [2] = "Wood2";
		stoneMaterials [0] = "Stone";
		stoneMaterials [1] = "Stone1";
		stoneMaterials [2] = "Stone2";
		tileMaterials [0] = "Tiles";
		tileMaterials [1] = "Tiles1";
		tileMaterials [2] = "Tiles2";
		groundMaterials [0] = "Ground";
		groundMaterials [1] = "Ground1";
		groundMaterials [2] = "Ground2";
		grassMaterials [0] = "Grass";
		grassMaterials [1] = "Grass1";
		grassMaterials [2] = "Grass2";
		grassMaterials [3] = "BuiltInStandard"; //base Unity material for changed terrains
		snowMaterials [0] = "Snow1";
		snowMaterials [1] = "Snow2";
		snowMaterials [2] = "Snow3";
		metalMaterials [0] = "Metal";
		metalMaterials [1] = "Metal2";
		metalMaterials [2] = "Metal3";
		metalMaterials [3] = "Metal6";
		metalMaterials [4] = "Metal7";
		metalMaterials [5] = "Metal8";
		metalMaterials [6] = "Metal9";
		metalMaterials [7] = "Metal10";
		sandMaterials [0] = "Sand";
		sandMaterials [1] = "Sand1";
		sandMaterials [2] = "Sand2";
		waterMaterials [0] = "Water";
		waterMaterials [1] = "Water1";
		waterMaterials [2] = "Water2";
		waterMaterials [3] = "Water3";
		rockMaterials [0] = "Rock";
		rockMaterials [1] = "Rock1";
		rockMaterials [2] = "Rock2";
		rockMaterials [3] = "Rock3";
		rockMaterials [4] = "Rock4";
		rockMaterials [5] = "Rock5";
		rockMaterials [6] = "Rock6";
		dirtMaterials [0] = "Dirt";

		if (useBlobShadow == true && blobShadow != null) {
			blobShadowFollow = new GameObject ();
			blobShadowFollow.gameObject.name = "blobShadowFollow";
			blobShadowFollow.transform.position = rootBoneGameObject.transform.position;
			blobShadow.transform.SetParent (blobShadowFollow.transform);
		}
		if (useBlobShadow == false && blobShadow != null) {
			blobShadow.gameObject.SetActive (false);
		}

		fPVing = true;
		cam.fpvMode = true;

		Screen.lockCursor = true;

		portalPoint = new GameObject ("portalpoint");
		portalPoint.transform.localScale = Vector3.one;

		pickUpOrigPos = pickUpPos.transform.localPosition;
		gunPosOrigPos = gunPos.transform.localPosition;

		landDist = this.transform.position.y;

	}


	void Update ()
	{
		if (firstPass == false) {
			firstPass = true;
		} else {
			if (useBlobShadow == true) {
				blobShadowFollow.transform.position = this.transform.position;
			}

			if (onGround == true && currentAnim.inHardLand == true) {
				anim.SetBool ("landed", false);
			}

			if (onGround == true || currentAnim.inFall == true) {
				anim.SetBool ("fallen", false);
			}

			//ending the pushing toggle if playing pushing on ground - need to make sure its triggered enough
			if (onGround == true && anim.GetBool ("isPushing") == true && currentAnim.inABoxPushingAnim == false) {
				if (anim.GetNextAnimatorStateInfo (0).IsName ("BlockPushing") == false && currentObj != null && useObj.objType == "box") { //currently only pickup available are boxes so the second bool is useful atm but will be foundational in future if there are multiple pickable objects
					anim.SetBool ("landed", false);
					anim.SetTrigger ("push");
				}
			}

			if (isPaused == false) {

				if (onLedge == false && startedSliding == false && isInPush == false && onLedge == false && inACutscene == false && onSteepGround == false && isDriving == false && died == false) {
					if (masterBool == true) {
						masterBool = false;
					}
				} else if (masterBool == false) {
					masterBool = true;
				}

				relative.transform.position = Vector3.zero;

				//sim'ing a little more humanoid movement (just a little)
				leftX = input.GetAxis ("LH");
				leftY = input.GetAxis ("LV");

				if (leftX < 0.1f && leftX > -0.1f) {
					leftX = 0;
				}
				if (leftY < 0.1f && leftY > -0.1f) {
					leftY = 0;
				}

				direction = new Vector3 (leftX, 0, leftY);
				if (Vector3.Magnitude (direction) > 0.8f) {
					direction = Vector3.Normalize (new Vector3 (leftX, 0, leftY));
				}

				leftX = direction.x;
				leftY = direction.z;


				//the locomotion float for handling footsteps
				locoSpeed = Vector3.Magnitude (new Vector3 (leftX, 0, leftY));

				//to make sure no feet sounds are played when not moving
				if (locoSpeed < 0.1f || masterBool == true || Vector3.Magnitude (new Vector3 (rb.velocity.x, 0, rb.velocity.z)) < 0.1f) {
					locoSpeed = 0;
				}

				//slow down movement towards being/leaning against a wall
				if (againstWall == true) {
					locoSpeed *= 0.5f;
				}

				//update the animator speed float
				anim.SetFloat ("Speed", locoSpeed);
				if (input.GetButton ("Walk")) {
					anim.SetFloat ("Speed", locoSpeed / 2);
				}

				//update the animator turning float
				anim.SetFloat ("turnAmount", Mathf.Lerp (anim.GetFloat ("turnAmount"), 1.5f * -Vector3.Cross ((relative.transform.forward * direction.z) + (relative.transform.right * direction.x),transform.forward).y, Time.deltaTime * 15f));

				//update the blendtree for headLook	
				anim.SetFloat ("moveX", leftX);
				anim.SetFloat ("moveY", leftY);

				//activate locomotion but stop when the bools arent met correctly
				if (anim.GetFloat ("Speed") > 0 && (onLedge == false && masterBool == false) && (!onLadder && jumping == false)) {
					if (onGround == true || (onGround == false && slidingDownSlope == true) && !startedSliding) {
						anim.SetBool ("inLocomotion", true);
					}
				} else if ((huggingWall == true && onGround == true && direction != Vector3.zero) == false) {
					anim.SetBool ("inLocomotion", false);
				}

				//check for box pushing possibilities
				if (boxPushing == true) {
					if (againstBox == true && onGround == true) {
						if (Vector3.Magnitude (direction) != 0 && !input.GetButton ("Walk")) {//made it move box forward in locomotion by adjusting player movement to boxongoing
							//check if it can be pushed
							if (isPushing == false && currentAnim.locomotionBlend == true) {
								isPushing = true;
							}
						} else {
							if (isPushing == true) {
								ExitPush ();
							}
						}
					} else {
						if (isPushing == true) {
							ExitPush ();
						}
					}
				}//end boxPushing check

				//land in inFall early, so player is agile
				if (onGround == true && hasLandedThisFrame == false && currentAnim.inFall == true && delayed == true && currentAnim.inALedgeClimbAnim == false && movedUpLedge == false) {
					anim.SetBool ("landed", true);
				}

				if (onGround == true && jumpNo != 0 && delayed == true && canDoNextJump == false) {
					jumpNo = 0;
				}

				//stepsounds
				if (stepDelay == false) {
					if (anim.GetBool ("inLocomotion") == true && onGround == true) {
						if (firstStep == false) {
							firstStep = true;
						}
						PlayFootStepSound ();
					} else if (firstStep == true) {
						firstStep = false;
					}
				}

					//object pickup handling
				if (!masterBool || masterBool && isDriving) {
					if (currentObj == null) {
						nothingToHold = true;
					}
					else if (!inRelease && input.GetButtonDown ("Pick")) {
						StartCoroutine ("ReleaseObj");
					}

					clickCheck = false;
					clickA = -1;
					clickB = -clickRadius;
					clickC = -clickRadius;
					clickD = 0;
					while (clickA < 7 && clickCheck == false) {

						if (clickA == -1) {
							clickRay = Camera.main.ScreenPointToRay(new Vector2(Screen.width * 0.5f, Screen.height * 0.5f));
						} else {
							clickRay = Camera.main.ScreenPointToRay(new Vector2(Screen.width * (0.5f + (clickB)), Screen.height * (0.5f + (clickC * 1.7777778f))));
						}

						//run through all the clickPos Rays and see if anythng is hit while holding down the click button
						if (Physics.Raycast (clickRay, out rayHitClick, clickDistance, whatIsClickable)) {
							if (rayHitClick.collider.tag == "PickUp" || rayHitClick.collider.GetComponent<ActivateLever> () != null) {//only pick ups can be clicked on
								if (rayHitClick.collider.tag == "PickUp") {
									isLever = false;
									if (rayHitClick.collider.GetComponent<ActivateLever> () == null) {
										if (curLever != null) {
											curLever = null;
										}
									}
								}
								if (rayHitClick.collider.GetComponent<ActivateLever> () != null) {
									isLever = true;
									curLever = rayHitClick.collider.GetComponent<ActivateLever> ();

								}
								clickCheck = true;
								//this part of the code should keep the last step as true but the first part of the code should make the highlighting 'flicker' slightly less
								if (curHighlighted != null && curHighlighted.gameObject != rayHitClick.collider.gameObject) {
									curHighlighted.ConstantOffImmediate ();
								}
								//do the highlighting
								if (currentObj == null) {
									if (rayHitClick.collider.gameObject.GetComponent<Highlighter> () != null) {
										tempHighlighted = rayHitClick.collider.gameObject.GetComponent<Highlighter> ();
										if (tempHighlighted != null && curHighlighted != tempHighlighted) {
											curHighlighted = rayHitClick.collider.gameObject.GetComponent<Highlighter> ();
											curHighlighted.ConstantOnImmediate ();
											//if its not a lever but still has the highlighted sound 
											if (rayHitClick.collider.gameObject.GetComponent<ObjectUsage> () == null && isLever == true) {
												if (rayHitClick.collider.gameObject.GetComponent<AudioSource> () != null) {
													AudioSource tempLeverSound = rayHitClick.collider.gameObject.GetComponent<AudioSource> ();
													AudioClip tempLeverClip = tempLeverSound.clip;
													tempLeverSound.clip = highlightedSound;
													tempLeverSound.loop = false;//this should never be changeable cause the code barely works to just flick the toggle - messing stuff up
													tempLeverSound.PlayDelayed (0);
												}
											} else if (rayHitClick.collider.gameObject.GetComponent<ObjectUsage> () != null) {
												//if its a basic use object and not a lever you can flick off when using obj or now have stuggling play pattern everywhere
												useObj = rayHitClick.collider.gameObject.GetComponent<ObjectUsage> ();
												if (highlightedSound != null) {
													useObj.sound.clip = highlightedSound;
													useObj.sound.loop = false;
													useObj.sound.PlayDelayed (0);
												}
											}
										}
									}
								} else {
									if (curHighlighted != null) {
										curHighlighted.ConstantOffImmediate ();
									}
								}
								continue;
							}
						}
						if (clickA == -1) {
							clickA = clickA + 1;
						} else {
							clickD = clickD + 1;
							clickB = clickB + (clickRadius / 3);
							if (clickD > 6) {
								clickD = 0;
								clickB = -(clickRadius / 3);
								clickA = clickA + 1;
								clickC = clickC + (clickRadius / 3);
							}
						}
					}
					if (clickCheck == false && curHighlighted != null) {
						curHighlighted.ConstantOffImmediate ();
						curHighlighted = null;
					}
					if (clickCheck == true && onGround == true && Physics.Raycast (transform.position, -Vector3.up, out rayHitC2, 2, whatIsACollision) && rayHitC2.collider.gameObject == rayHitClick.collider.gameObject) {//if the items/levers are pretty much at the players feet dont allow clickable!! (to avoid shitty clipping
						clickCheck = false;
					}

					//changing parenting of pickup object
					if (currentObj == null && clickCheck == true) {
						if (rayHitClick.collider.tag == "PickUp") {
							if (input.GetButtonDown ("Pick")) {
								if (rayHitClick.collider.gameObject.transform.parent == null || (rayHitClick.collider.gameObject.transform.parent != null && rayHitClick.collider.gameObject.transform.parent.gameObject.name != "Socket")) {
									anim.SetTrigger ("pickUp");
									nothingToHold = false;
									curHighlighted.ConstantOffImmediate ();
									currentObj = rayHitClick.collider.gameObject;
									if (vibrationOn) {
										foreach (Joystick joystick in input.controllers.Joysticks) {
											if (!joystick.supportsVibration) continue; // skip if this Joystick doesn't support vibration

											// Vibrate the motors:
											if (joystick.vibrationMotorCount > 0) joystick.SetVibration (0, 0.8f, 0.3f);
										}
									}
									anim.SetBool ("holding", true);
									if (currentObj.gameObject.GetComponent <PhysSound.PhysSoundObject> () != null) {
										currentObj.gameObject.GetComponent <PhysSound.PhysSoundObject> ().SetEnabled (false);
									}
									curHighlighted = null;
									useObj = currentObj.GetComponent <ObjectUsage> ();
									useObj.holdingObj = true;
									currentObjRB = currentObj.GetComponent <Rigidbody> ();
									currentObjRB.velocity = zeroVelocity;
									useObj.transparentOn = true;
									if (useObj.objType == "plug") {
										useObj.gameObject.GetComponent <CreateWall> ().SpawnTheWall (true);
									}
									if (useObj.objType != "box") {
										if (useObj.useGunPos == false) {
											currentObj.transform.SetParent (pickUpPos.transform);
										} else {
											currentObj.transform.SetParent (gunPos.transform);
										}
										currentObj.transform.forward = transform.forward;
										currentObj.transform.localPosition = currentObj.transform.localPosition + useObj.addedDisposition;
										if (useObj.rotate180 == true) {
											currentObj.transform.Rotate (new Vector3 (0, 180, 0));
										}
										objJustPickedUp = true;
										currentObjRB.useGravity = false;
										if (useObj.changeConstraints == true) {
											currentObjRB.freezeRotation = true;
										}
										useObj.sound.clip = useObj.pickedUpSound;
										useObj.sound.Play ();
									} else {
										currentObjRB.isKinematic = false;//no use for kinematic actually in development stage..maybe in future for logical purposes but it kinda automatically carrys box
										boxDrag = currentObjRB.drag;
										currentObjRB.drag = 0;
										boxAng = currentObjRB.angularDrag;
										currentObjRB.angularDrag = 0;
										currentBox = currentObj.gameObject.GetComponent <BoxCollider> ();
										boxSound = currentObj.gameObject.transform.GetChild (0).GetComponent <AudioSource> ();
										soundsAlt.clip = grabSound;
										soundsAlt.PlayDelayed (0);
										anim.SetTrigger ("push");
										anim.SetBool ("isPushing", true);
									}
									Physics.IgnoreCollision (rayHitClick.collider, capCol, true);
								}
							}
						}
					}

					if (isLever == true) {
						if (input.GetButtonDown ("Interact") && clickCheck == true) {
							anim.SetTrigger ("useItemTrig");
							if (curLever.leverOn == false) {
								curLever.LeverOn ();
							} else {
								curLever.LeverOff ();
							}
						}
					}



					//punch handling
					if (currentObj == null && input.GetButtonDown ("Punch") && nothingToHold == true && currentAnim.inAPucnhAnim == false) {
						punchIt = UnityEngine.Random.Range (0, 3);
						if (punchIt == 0) {
							anim.Play ("Punch1", 1);
							sounds.clip = punch1;
							StartCoroutine (leftHand.UseThisFist ());
						}
						if (punchIt == 1) {
							anim.Play ("Punch2", 1);
							sounds.clip = punch2;
							StartCoroutine (rightHand.UseThisFist ());
						}
						if (punchIt == 2) {
							anim.Play ("Punch3", 1);
							sounds.clip = punch3;
							StartCoroutine (rightHand.UseThisFist ());
						}
						sounds.loop = false;
						sounds.Play ();
						//controller vibrate for defined amount

						if (vibrationOn) {
							foreach (Joystick joystick in input.controllers.Joysticks) {
								if (!joystick.supportsVibration) continue; // skip if this Joystick doesn't support vibration

								// Vibrate the motors:
								if (joystick.vibrationMotorCount > 0) joystick.SetVibration (0, 0.8f, 0.3f);
							}
						}

						if (punchIt != 0) {
							StopCoroutine ("ResetPunchIt");
							StartCoroutine ("ResetPunchIt");
						}
						if (punchIt > 2) {
							punchIt = 0;
						}
					}
				}//end of second main bool check thats beneath the delayed bool)

				//losing pickup - make sure to stop animation triggering too much
				if (inRelease == true && input.GetButton ("Pick") == false && masterBool == false) {//ITS SET TO MASTERBOOL == FALSE TO AVOID WEIRD DROP ON CUTSCENE POINTS OR MENUS
					StopCoroutine ("ReleaseObj");
					DropObj ();
				}

				//keep the object direction consisent at all times
				if (currentObj != null) {
					if (useObj.correctRotation == true && currentObj.transform.forward != transform.forward && useObj.objType != "box") {//using box tirgger for the solo purpose of not rotating the box
						if (useObj.objType == "plug") {
							currentObj.transform.rotation = transform.rotation;
							currentObj.transform.RotateAround (currentObj.transform.position, currentObj.transform.forward, 90);
							currentObj.transform.RotateAround (currentObj.transform.position, currentObj.transform.right, -90);
						} else {
							currentObj.transform.forward = transform.forward;
						}
					}
					if (useObj.useGunPos == true) {
						if (useObj.useOwnRotation == false && useObj.correctRotation == false && currentObj.transform.forward != gunPos.transform.forward && useObj.objType != "box") {
							currentObj.transform.localRotation = gunPos.transform.localRotation;
						}
					} else if (useObj.useOwnRotation == false && useObj.correctRotation == false && currentObj.transform.forward != cam.transform.forward && useObj.objType != "box") {
						currentObj.transform.forward = cam.transform.forward;
					}
						

					if (useObj.rotate180 == true) {
						currentObj.transform.Rotate (new Vector3 (0, 180, 0));
					}
				}

				if (currentObj != null) {
					if (useObj.objType != "box") {
						if (useObj.colliding == false && objJustPickedUp == false && currentObj.transform.localPosition != Vector3.zero) {
							currentObj.transform.localPosition = Vector3.zero;
						}
						if (objJustPickedUp == true) {//did this instead of using last part of the loop cause it felt delayed
							if (Vector3.Distance (currentObj.transform.localPosition, Vector3.zero) < 0.1f) {
								objJustPickedUp = false;
							}
						}
					} else {
						if (currentBox == null) {
							currentBox = currentObj.GetComponent <BoxCollider> ();
						} else if (!inRelease && Mathf.Abs (transform.position.y - currentObj.transform.position.y) > (0.90f) * currentBox.size.y) {
							StartCoroutine ("ReleaseObj");
						}
					}
				}

				//triggering use of objs
				if (currentObj != null && !masterBool) {
					if (input.GetButtonDown ("Interact") && useObj.usingObj == false) {
						anim.SetBool ("useItem", true);
						useObj.Use ();
					}
					if (input.GetButton ("Interact") == false && useObj.usingObj == true) {
						anim.SetBool ("useItem", false);
						useObj.StopUsing ();
					}
				}

				//check if theres ground beneath

				if (Physics.Linecast (rayA.position, rayA.position - Vector3.up * (cHeight * 0.8f), whatIsGround)) {
					if (delayed == true && Physics.Linecast (rayB.position, (rayB.position - Vector3.up * (cHeight * 0.375f)), out rayHitB, whatIsGround) && onGround == false) {
						delayed = true;
						jumping = false;
						startedJump = false;
					}
				} else {

					if (onIncline == true) {
						onIncline = false;
					}
					if ((Physics.Linecast (rayB.position, (rayB.position - Vector3.up * (cHeight * 0.375f)), out rayHitB, whatIsGround) && rayHitB.normal.y >= walkableSlopeTolerence) || (Physics.Linecast (rayB.position, ((rayB.position - Vector3.up * (cHeight * 0.375f)) - transform.forward * (cRad * 0.9375f)), out rayHitB, whatIsGround) && rayHitB.normal.y >= walkableSlopeTolerence)) {
						//do nothing
					} else {
						//the else exists to avoid errors when player is touching any non ground thing
						if (rb.velocity.y < -0.05f && currentAnim.inFall == false && currentAnim.inALedgeClimbAnim == false && jumping == false && grabWhileFalling == false && slidingDownSlope == false && currentAnim.inRunningLand == false && currentAnim.inJump == false && movedUpLedge == false && onLadder == false) {
							onGround = false;
							landDist = this.transform.position.y;
							anim.SetBool ("fallen", true);
						}
					}
				}

				//jumping
				//jump input wont work for other checks (when climbing etc..) unless explicity stated
				//in this case, the spaces bar input wont work wile climbing a ledge due to the delayed bool only being true after the ledGrab anim
				if (input.GetButtonDown ("Jump") && jumpFunction == true && isDriving == false && onLadder == false && (delayed == true && onLedge == false) && isInPush == false && inACutscene == false) {
					if (jumpNo < amountOfJumps || (canDoNextJump == true && onGround == true)) {
						if (isCrouching == false && crouchDelay == false && onButtonJumping == true) {
							Jump ("default");
						}
					}
				}

				//check to see if you can climb or not
				if (movedUpLedge == false) {
					if (parentAnim.GetCurrentAnimatorStateInfo (0).IsName ("Idle") && currentObj == null && ledgeDelay == false) {
						//if the close player is close to the ledge
						if (!Physics.Linecast (transform.position, new Vector3 (transform.position.x, rayD.position.y, transform.position.z), whatIsACollision) && !Physics.Linecast (transform.position, rayD.position, whatIsACollision) && Physics.Linecast (rayD.position, rayD.position - Vector3.up * cHeight * 1.3f, out rayHitD, whatIsClimbable)) {
							if (rayHitD.collider.gameObject.tag == "Climb" || (rayHitD.collider.gameObject.tag == "PickUp" && (rayHitD.collider.gameObject.GetComponent <ObjectUsage> ().objType == "box" || (rayHitD.collider.gameObject.GetComponent <ObjectUsage> ().canClimb == true)))) {//will climb anything in the pickup layermask with box objtype but the isclimbable bool can stop this for specifics of course
								if (input.GetAxis ("LV") > 0 && onIncline == false && onGround == false && jumping == false && fallDelay == false && delayed == true && jumpNo < 2) {
									midPointLedge = rayHitD.point;
									Vector3 checkLeft = rayE.position - transform.right * 1.09375f * cRad;
									Vector3 checkRight = rayE.position + transform.right * 1.09375f * cRad;

									if (rayHitD.normal.y != 0 && !UnityEngine.Physics.Raycast (checkLeft, transform.forward, 0.78125f * cRad, whatIsACollision) && !UnityEngine.Physics.Raycast (checkRight, transform.forward, 0.78125f * cRad, whatIsACollision) && !Physics.Raycast (midPointLedge + Vector3.up * 0.005f * cHeight, Vector3.up, cHeight, whatIsGround)) {
										if (Mathf.Abs (rayHitD.normal.x) < 0.4f) {
											if (Mathf.Abs (rayHitD.normal.z) < 0.4f) {
												distCalc = Vector3.Distance (rayD.position, rayHitD.point);
												if (grabWhileFalling == false) {
													climbDist = rayHitD.point.y;
													//special exeption for plus (+) shaped box climing
													if (rayHitD.collider.gameObject.tag == "PickUp" && rayHitD.collider.gameObject.GetComponent <ObjectUsage> ().objType == "box") {
														currentPPRB = rayHitD.collider.gameObject.GetComponent <Rigidbody> ();
														currentPPRB.isKinematic = true;//just so this rb stuff doesnt hinder the process as the player doesnt have to push the box from its starting stage
														if (masterBool == false) {
															if (currentPPRB.transform.localRotation.x != 0 || currentPPRB.transform.localRotation.z != 0) {
																currentPPRB.MovePosition (currentPPRB.position - transform.forward * 0.2f);
																climbDist = rayHitD.point.y + 0.2f;
															}
														}
													}

													movedUpLedge = true;//moved up ledge ensures they player doesnt go crazy after a certain height if its a stuck bug or something.
													StartCoroutine ("LedgeClimbTimeOut");
													anim.SetBool ("landed", false);
													gravityIntesnity = 0;
													rb.velocity = new Vector3 (0, climbUpSpeed, 0);//change this value for better effect
													climbSIt = UnityEngine.Random.Range (0, 3);
													climbSounder.clip = climbSounds [climbSIt];
													climbSounder.Play ();
													if (UnityEngine.Random.Range (0, 2) == 0) {
														anim.SetTrigger ("mounting1");
													} else {
														anim.SetTrigger ("mounting2");
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}

				//reset the graabFalling bool
				if (grabWhileFalling == true) {
					grabWhileFalling = false;
				}

				if ((input.GetButtonDown ("Crouch")) || (Physics.Linecast (transform.position + transform.forward - Vector3.up * 0.35f, transform.position + transform.forward + Vector3.up * 0.95f, out rayCrouch, whatIsACollision) && rayCrouch.collider.gameObject.tag == "Crouch")) {//make first argument true to use the auto crouch when linking the crouch script
					if (crouchDelay == false && isCrouching == false && onLedge == false && onGround == true && masterBool == false && onLadder == false && jumping == false && againstBox == false && crouchFunction == true) {
						crouchDelay = true;
						isCrouching = true;
						sounds.clip = crouchSound;
						sounds.Play ();
						anim.ResetTrigger ("unCrouch");
						anim.Play ("crouchDown", 0);
						foreach (GameObject mesh in fPVHiddenMeshes) {
							mesh.gameObject.GetComponent <SkinnedMeshRenderer> ().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.ShadowsOnly;
						}
						StartCoroutine (Delay (15));
					}
				}
				if (crouchDelay == false && isCrouching == true) {
					if (!Physics.Raycast (transform.position + sphereCol.center + transform.forward * (cRad), Vector3.up, cHeight - sphereCol.radius, whatIsACollision) && !Physics.Raycast (transform.position + sphereCol.center - transform.forward * (cRad), Vector3.up, cHeight - sphereCol.radius, whatIsACollision) && !Physics.Raycast (transform.position + sphereCol.center + transform.right * (cRad), Vector3.up, cHeight - sphereCol.radius, whatIsACollision) && !Physics.Raycast (transform.position + sphereCol.center - transform.right * (cRad), Vector3.up, cHeight - sphereCol.radius, whatIsACollision)) {
						isUnderCollision = false;
						if (input.GetButton ("Crouch") == false) {
							crouchDelay = true;
							isCrouching = false;
							anim.SetTrigger ("unCrouch");
							foreach (GameObject mesh in fPVHiddenMeshes) {
								mesh.gameObject.GetComponent <SkinnedMeshRenderer> ().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
							}
							StartCoroutine (Delay (15));
						}
					} else {
						isUnderCollision = true;
					}
				}
				if (crouchDelay == false && isCrouching == false && (capCol.isTrigger == true && isUnderCollision == false)) {
					sphereCol.isTrigger = true;
					capCol.isTrigger = false;
				}

				//make sure the bool resets after the first main bool check
				if (crouchDelay == false && isCrouching == false && isUnderCollision == true && crouchFunction == true) {
					isCrouching = true;
					sounds.clip = crouchSound;
					sounds.Play ();
					crouchDelay = true;
					StartCoroutine (Delay (15));
				}

				if (currentObj != null && useObj.objType == "box") {
					anim.SetFloat ("pushDir", leftY);
				}
				if (againstBox == true) {
					anim.SetFloat ("pushDir", leftY);
				}

				//disable some of the jumping variables to make sure its only used for its correct timeframe
				if (onGround == true && (currentAnim.inJump == true && delayed == true) || (onGround == true && jumping == true && delayed == true) || (onGround == true && currentAnim.inFall == true && delayed == true)) {
					if (Physics.Raycast (transform.position, -Vector3.up, cHeight * 0.51f, whatIsGround) && currentAnim.inRunningLand == false) {
						jumping = false;
						if (hasLandedThisFrame == false) {
							Land ();
						}
					}
				}

				if (inACutscene == true) {
					rb.velocity = zeroVelocity;
					if (jumping == true) {
						jumping = false;
					}

					if (fPVing == true) {
						transform.forward = Vector3.Lerp (transform.forward, relative.transform.forward, Time.deltaTime * 10f);
					} else {
						transform.forward = Vector3.Lerp (transform.forward, new Vector3 (cutsceneLookAtPos.x - transform.position.x, 0, cutsceneLookAtPos.z - transform.position.z), Time.deltaTime * 10f);
					}
				}

				//sliding down slopes if steep enough
				anim.SetBool ("underACol", isUnderCollision);

				//sticking with slide velocity
				if (startedSliding == true && slidingDownSlope == true) {
					transform.forward = Vector3.Lerp (transform.forward, new Vector3 (slidingDir.x, 0, slidingDir.z), Time.deltaTime * 10f);
					if (anim.GetBool ("slidingDown") == false) {
						anim.SetBool ("slidingDown", true);
					}
				}
				//conditions for sliding to break from holding the slide
				if ((jumping == true && slidingDownSlope == true) || ((onGround == false && slidingDownSlope == false && currentAnim.inSliding == true) || (onGround == false && startedSliding == true && slidingDownSlope == false) || (Physics.Raycast (transform.position + rb.centerOfMass, -slideRelative.transform.up, cHeight / 2, whatIsSlope) == false && jumpNo > 0 && startedDelay == false && backOnSlope == false))) {
					slidingDownSlope = false;
					startedSliding = false;
					slideDelay = true;
					anim.SetBool ("slidingDown", false);
				} else {
					if (Physics.Raycast (transform.position + rb.centerOfMass, -Vector3.up, cHeight / 2, whatIsGround) && currentAnim.inSliding == true) {
						slidingDownSlope = false;
						rb.velocity = rb.velocity * 0.9f;
						StartCoroutine (Delay (16));
					}
				}


				if (currentAnim.inFall == true) {
					if (rb.velocity.y > 0 && jumping == false && delayed == false) {
						rb.velocity = new Vector3 (rb.velocity.x, -1, rb.velocity.z);
					}
				}


				//handle some of the restetting of ledge handling stuffs
				if (onLedge == false) {
					if (rb.velocity == Vector3.zero) {
						if (lowJump == true || jumpToGrab == true || pullUp == true || midLedgeGrab == true || highLedgeGrab == true) {
							lowJump = false;
							jumpToGrab = false;
							pullUp = false;
							midLedgeGrab = false;
							highLedgeGrab = false;
						}
					}
				}

				//gravity
				if (startedJump == true) {
					if (gravityDirection == Vector3.zero) {
						gravityDirection = new Vector3 (0, Physics.gravity.y, 0);
					}
				}
			}


			if (onGround == false && isDriving == true) {
				onGround = true;
				onSteepGround = false;
				delayed = true;
				anim.Play ("Idle", 0);
				jumping = false;
				jumpNo = 0;
			}

			//should stop driving animation from sliding
			if (isDriving == true && rb.isKinematic == false) {
				rb.isKinematic = true;
			}

			//Ladder

			if (onLadder == true) {
				if (input.GetAxis ("LV") != 0) {
					if (sounds.clip != ladderSound || (sounds.clip == ladderSound && sounds.isPlaying == false)) {
						sounds.clip = ladderSound;
						sounds.loop = true;
						sounds.Play ();
					}
				} else {
					if (sounds.isPlaying == true) {
						sounds.loop = false;
					}
				}
			} else {
				if (sounds.clip == ladderSound && sounds.isPlaying == true) {
					sounds.loop = false;
				}
			}

			if (onGround == true && Physics.Raycast (transform.position, transform.forward, out wallHit, 1f, whatIsGround) && wallHit.collider.isTrigger == false && input.GetAxis ("LV") > 0.5f && isCrouching == false) {
				if (anim.GetBool ("isPushing") == false) {
					anim.ResetTrigger ("push");
					anim.SetTrigger ("push");
					anim.SetBool ("isPushing", true);
				}
				againstAWall = true;
				anim.SetFloat ("pushDir", 1f);
			} else {
				againstAWall = false;
				anim.SetFloat ("pushDir", 0f);
				if (againstBox == false) {
					if (currentBox == null) {
						if (anim.GetBool ("isPushing") == true) {
							anim.SetBool ("isPushing", false);
						}
					}
				}
			}

			//hopefuly stop animation from ruining the position
			if (pickUpPos.transform.localPosition != pickUpOrigPos) {
				pickUpPos.transform.localPosition = pickUpOrigPos;
			}
			if (gunPos.transform.localPosition != gunPosOrigPos) {
				gunPos.transform.localPosition = gunPosOrigPos;
			}

			if (onGround == true) {
				if (input.GetAxis ("LH") != 0 || input.GetAxis ("LV") != 0) {
					if (feetDustEM.enabled == false) {
						feetDustEM.enabled = true;
					}
				} else {
					if (feetDustEM.enabled == true) {
						feetDustEM.enabled = false;
					}
				}
			} else {
				if (feetDustEM.enabled == true) {
					feetDustEM.enabled = false;
				}
			}

			if (Input.GetKeyDown (KeyCode.Q)) {
				GameObject.Find ("AimCanvas").gameObject.GetComponent <Animator> ().SetTrigger ("Blink");
			}

			//give the burp ability to the player(EXTRA)
			if (input.GetButtonDown ("Burp")) {
				soundsAlt.clip = burpSound;
				soundsAlt.loop = false;
				soundsAlt.PlayDelayed (0);
			}

			//make sure you always drop items if they are too far away
			if (currentObj != null && Vector3.Distance (gameObject.transform.position, currentObj.transform.position) > clickDistance + 2) {
				DropObj ();
			}
		}

		//a final snatch grab at restricting climbing while on a ladder
		if (onLadder == true) {
			onGround = false;
		}

		//if object while driving or extinguisher is somewhat visible to avoid jaggies
		if (isDriving == true || (currentObj != null && useObj.objType == "FireExtinguisher")) {
			if (leftArmMesh.shadowCastingMode == UnityEngine.Rendering.ShadowCastingMode.On) {
				leftArmMesh.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.ShadowsOnly;
				rightArmMesh.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.ShadowsOnly;
			}
		}

		//if not driving make sure left and right arm are cationed
		if (isDriving == false) {
			if (currentObj == null || useObj.objType != "FireExtinguisher") {
				if (leftArmMesh.shadowCastingMode != UnityEngine.Rendering.ShadowCastingMode.On) {
					leftArmMesh.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
					rightArmMesh.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
				}
			}
		}

		if (died == true) {
			transform.forward = cam.transform.forward;
		}

		//keep object fixed in animations
		if (currentObj != null && useObj.useGunPos == true) {//(gun shooting and keep shooting motion)
			currentObj.transform.localEulerAngles = useObj.ownRotation;
			currentObj.transform.localPosition = useObj.addedDisposition;
		}
	}

	//fixing pickup motion(late update used to fix pickup obj position on cutscnes etc...)
	void LateUpdate(){
		if (currentObj != null && useObj.useGunPos == true) {//(gun shooting and keep shooting motion)
			currentObj.transform.localEulerAngles = useObj.ownRotation;
			currentObj.transform.localPosition = useObj.addedDisposition;
		}
	}

	/// <summary>
	/// the relativeSetMethod so that player can always respawn toward the forward direction of the camera
	/// </summary>
	public void RelativeSet ()
	{

		if (cam != null) {
			relative.transform.rotation = new Quaternion (0, cam.transform.rotation.y, 0, cam.transform.rotation.w);
		}

		//make sure player rotates towards the isFpving forward
		if (fPVing == true) {
			if (onLedge == true) {
				cam.transform.forward = Vector3.Lerp (cam.transform.forward, cam.fpvPOS.forward, Time.deltaTime * 10f);
			} else if (died == false) {
				transform.forward = relative.transform.forward; 
			}
		}

		if (died == true) {
			transform.forward = cam.transform.forward;
		}
	}

	void FixedUpdate ()
	{
		if (isPaused == false) {
			//fixedUpdate movement handling
			if (masterBool == false && onLadder == false && inCoRout == false && lowJump == false && movedUpLedge == false) {//especial bool added so player doesnt move at all when climbing a ledge
				//movement
				//this bool needs to be changed for true to allow horizontal movement in the air as well as on the ground
				if (direction != Vector3.zero) {
					if ((Mathf.Abs (Vector3.Magnitude (direction)) < 0.6f && onIncline == true) || onIncline == true) {//allow slow walking speed when above the slope velocity
						addedSpeed = 0;
					} else {
						addedSpeed = 1;
					}
					if (onGround == true || (onGround == false && midAirMovement == true)) {
						newDir = Vector3.Normalize (direction);
						newDir *= Vector3.Magnitude (direction);
						if (input.GetButton ("Walk")) {
							currentSpeed = walkSpeed;
						} else {
							currentSpeed = maxSpeed;
						}
						if (isCrouching == true) {
							currentSpeed = crawlSpeed;
						}
						if (onGround == false && midAirMovement == true && leftX == 0 && leftY == 0) {
							currentSpeed = 0;
						}
						//check if player is dragging a box around
						if (currentObj != null && useObj.objType == "box") {
							rb.velocity = new Vector3 (currentObjRB.velocity.x, GetComponent<Rigidbody> ().velocity.y, currentObjRB.velocity.z);
							currentSpeed /= (currentObjRB.mass / 700);
							currentObjRB.velocity = ((transform.forward * direction.z) + (transform.right * direction.x)) * currentSpeed + new Vector3 (0, currentObjRB.velocity.y, 0);
						} else {
							if (lockDirection == false) {
								rb.velocity = new Vector3 (0, rb.velocity.y * addedSpeed, 0) + ((transform.forward * direction.z) + (transform.right * direction.x)) * currentSpeed;
							}
						}
					}
				} else {
					if (onIncline == false && startedSliding == false && jumpType != 2) {
						if (fPVing == false || (fPVing == true && onGround == true)) {
							rb.velocity = new Vector3 (0, rb.velocity.y, 0);
							accel = 0;
						}
					} else if (onIncline == true && startedSliding == false) {
						rb.velocity = (zeroVelocity);
					}
				}
			}

			if (onLadder == true) {
				rb.velocity = transform.up * direction.z * currentSpeed;
			}

			//Jumping - put in fixedUpdate as forces need to be worked with in this
			if (jumping == true) {
				if (braking == true) {
					braking = false;
				}
				if (startedJump == false) {
					rb.AddForce (Vector3.up * jumpImpulse * rb.mass, ForceMode.Impulse);
					startedJump = true;
					ledgeDelay = false;
				}
				if (rb.velocity.y < 0f && currentAnim.inFall == false && grabWhileFalling == false && delayed == true) {
					jumping = false;
				}
			}


			if (prolongJumpDelay == true) {
				if (input.GetButton ("Jump") == true) {
					rb.AddForce (Vector3.up * rb.mass * (jumpImpulse / 2));
				} else {
					prolongJumpDelay = false;
				}
			}

			if (slidingDownSlope == true) {
				Physics.Raycast (transform.position, -Vector3.up, out rayHitC2, cHeight, whatIsSlope);
				slideRelative.transform.forward = rayHitC2.normal;
				slideRelative.transform.RotateAround (slideRelative.transform.position, slideRelative.transform.right, 90f);
				slidingDir = slideRelative.transform.forward;

				//use 90 + that angle to calculate slide forward
				if (startedSliding == false) {
					StartCoroutine (Delay (17));
					if (rb.velocity.y < -1) {
						startedSliding = true;
					}
					rb.AddForce (slidingDir * rb.mass * maxSpeed, ForceMode.Force);
				}

				if (startedSliding == true && Vector3.Magnitude (direction) > 0.1f) {
					float oneOrThree = 0;
					float moveAngle = Mathf.DeltaAngle (cam.transform.localEulerAngles.y, slideRelative.transform.localEulerAngles.y);
					oneOrThree = 1;
					if (moveAngle > 135 || moveAngle <= -135) {
						oneOrThree = 3;
					}
					if (moveAngle > 45 && moveAngle <= 135) {
						oneOrThree = 4;
					}
					if (moveAngle < -45 && moveAngle > -135) {
						oneOrThree = 2;
					}
					if (fPVing == false) {
						if (moveAngle > 45 && moveAngle <= 135) {
							oneOrThree = 2;
						}
						if (moveAngle < -45 && moveAngle > -135) {
							oneOrThree = 4;
						}
					}

					if ((leftY < -0.4f && oneOrThree == 1) || (leftY > 0.4f && oneOrThree == 3) || (leftX > 0.4f && oneOrThree == 4) || (leftX < -0.4f && oneOrThree == 2)) {
						rb.AddForce (-slidingDir * rb.mass * maxSpeed * 0.5f, ForceMode.Force);
					}
					if ((leftY < -0.4f && oneOrThree == 3) || (leftY > 0.4f && oneOrThree == 1) || (leftX > 0.4f && oneOrThree == 2) || (leftX < -0.4f && oneOrThree == 4)) {
						rb.AddForce (slidingDir * rb.mass * maxSpeed * 0.5f, ForceMode.Force);
					}
					if ((leftY < -0.4f && oneOrThree == 2) || (leftY > 0.4f && oneOrThree == 4) || (leftX > 0.4f && oneOrThree == 1) || (leftX < -0.4f && oneOrThree == 3)) {
						rb.AddForce (transform.right * 3 * rb.mass, ForceMode.Force);
					}
					if ((leftY < -0.4f && oneOrThree == 4) || (leftY > 0.4f && oneOrThree == 2) || (leftX > 0.4f && oneOrThree == 3) || (leftX < -0.4f && oneOrThree == 1)) {
						rb.AddForce (-transform.right * 3 * rb.mass, ForceMode.Force);
					}
				}
			}

			//Gravity handling//
			if (onGround == false || delayed == false) {//just a small exception to let launch pads work
				gravityDirection = new Vector3 (0, Physics.gravity.y, 0); //gets used sometimes when not grounded
			}
			if ((Physics.GetIgnoreLayerCollision (characterCollisionLayer, slopesCollisionLayer) == true) || onLadder == true) {
				gravityDirection = Vector3.zero;
			}

			//preventing barreling down a slope once you stop by the slope if there is a rigidbody beneath you
			if (startedSliding == true || onSteepGround == true) {
				gravityDirection = new Vector3 (0, Physics.gravity.y, 0);
			}

			//conditions for slipping down slopes most notably climblbe items
			if (movedUpLedge == true) {
				if (transform.position.y > (climbDist + cHeight * 0.55f)) {
					movedUpLedge = false;
					StopCoroutine ("LedgeClimbTimeOut");
					jumpNo = 0;
					if (gravityIntesnity != 2.5f) {
						gravityIntesnity = 2.5f;
					}
					rb.velocity = Vector3.Lerp (rb.velocity, new Vector3 (0, rb.velocity.y, 0), Time.fixedDeltaTime * 50f);
					gravityDirection = gravityDirection * 5;
				}
			}


			//gravity adjustments
			if (onLedge == false) {
				if (rb.velocity.y > -15) {
					rb.AddForce (gravityDirection * rb.mass * gravityIntesnity, ForceMode.Force);
				} else {//just in case during speed fall, stairs etc stop player at constant speed for them to build up their downward speed...unless something like this occurs
					rb.AddForce (gravityDirection * rb.mass * gravityIntesnity * 1.5f, ForceMode.Force);
				}
			}

			if (jumpToGrab == true) {
				rb.velocity = new Vector3 (0, rb.velocity.y, 0);
			}

			if (Vector3.Magnitude (direction) < 1 || onGround == false) {
				if (holdTimer != 0) {
					holdTimer = 0;
				}
			}

			if (slowFall == true) {
				rb.velocity = new Vector3 (rb.velocity.x, -2, rb.velocity.z);
			}

			//reset from any fall when on ground
			if (transform.localEulerAngles.x != 0 && died == false) {
				transform.localEulerAngles = Vector3.Lerp (transform.localEulerAngles, new Vector3 (0, transform.localEulerAngles.y, 0), Time.fixedDeltaTime * 10f);
				if (transform.localEulerAngles.x < 0.1f) {
					transform.localEulerAngles = new Vector3 (0, transform.localEulerAngles.y, 0);
				}
			}

			if (currentObj != null && useObj.objType != "box") {
				if (useObj.useGunPos == true) {
					if (useObj.colliding == true || objJustPickedUp == true) {
						if (currentObj.transform.position != (gunPos.transform.position + (useObj.addedDisposition.z * gunPos.transform.forward + useObj.addedDisposition.x * gunPos.transform.right + useObj.addedDisposition.y * Vector3.up))) {
							currentObj.transform.position = gunPos.transform.position + (useObj.addedDisposition.z * gunPos.transform.forward + useObj.addedDisposition.x * gunPos.transform.right + useObj.addedDisposition.y * Vector3.up);
						}
					}
					if (Physics.Linecast (cam.transform.position, currentObjRB.position, out rayHitD, whatIsACollision) == true && rayHitD.collider.gameObject != currentObj.gameObject) {
						currentObjRB.position = rayHitD.point;
					}
				} else {
					if (useObj.colliding == true || objJustPickedUp == true) {
						if (currentObj.transform.position != (pickUpPos.transform.position + (useObj.addedDisposition.z * pickUpPos.transform.forward + useObj.addedDisposition.x * pickUpPos.transform.right + useObj.addedDisposition.y * Vector3.up))) {
							currentObjRB.position = Vector3.Lerp (currentObj.transform.position, pickUpPos.transform.position + (useObj.addedDisposition.z * pickUpPos.transform.forward + useObj.addedDisposition.x * pickUpPos.transform.right + useObj.addedDisposition.y * Vector3.up), Time.fixedDeltaTime * 10f);
						}
					}
					if (Physics.Linecast (cam.transform.position, currentObjRB.position, out rayHitD, whatIsACollision) == true && rayHitD.collider.gameObject != currentObj.gameObject) {
						currentObjRB.position = rayHitD.point;
					}
				}
			}

			if (movedUpLedge == true) {
				rb.velocity = new Vector3 (0, climbUpSpeed, 0);
			}

			if (capSpeed == true) {
				if (rb.velocity.y < -30) {
					rb.velocity = new Vector3 (rb.velocity.x, -30, rb.velocity.z);
				}
			}

			//if died then force move player forward
			if (portalDie) {
				rb.velocity = portalVelo;
			}

		}
	}

	void OnCollisionEnter (Collision collision)
	{
		if (portalDie) {
			GameObject.Find ("AimCanvas").gameObject.GetComponent<Animator> ().SetBool ("DiePortal", true);
			PlayerPrefs.SetInt ("completelevel7", 1);
			StartCoroutine (LoadNextLevel ());
		} else if (delayed == true && onGround == false && jumping == false && onLedge == false) {
			//grounds player based on normal of surface as well as ensuring if player is in flight stage and if if its a ground
			if (rb.velocity.y <= 0.01f && hasLandedThisFrame == false) {

				if (currentAnim.inFall == true || currentAnim.inJump == true || currentAnim.inSliding == true) {

					ContactPoint tempContact;
					tempContact = new ContactPoint ();
					tempContact = collision.contacts [0];
					Physics.Linecast (tempContact.point + tempContact.normal, tempContact.point - tempContact.normal, out rayCollide1, whatIsGround);


					if (rayCollide1.normal.y >= walkableSlopeTolerence) {
						if ((whatIsGround & 1 << (tempContact.otherCollider.gameObject.layer)) != 0) {
							//check its not a trampoline
							if (tempContact.otherCollider.gameObject.tag == "Bouncy") {
								jumpForces [2].forceAmount = tempContact.otherCollider.gameObject.GetComponent<TrampolineIntensity> ().bounceIntensity;
								Jump ("trampoline");
							} else {
								Land ();
							}
						}
					}
				}
			}
		}
	}

	void OnCollisionStay (Collision collision)
	{
		if (onLedge == false) {//without the `onLedge` argument, players seem to stay in limbo sometimes until they collect themselvs at ledges	
			//record all contact points into an array
			ContactPoint tempContact;
			tempContact = new ContactPoint ();
			int normalIndex = 0;
			bool setToGround = false;
			bool setToHangSlope = false;
			bool setToPushBox = false;

			onLadder = false;
			bool onItemBox = false;

			for (; normalIndex < collision.contacts.Length && setToGround == false && onLadder == false; normalIndex++) {
				tempContact = collision.contacts [normalIndex];
				Physics.Linecast (tempContact.point + tempContact.normal, tempContact.point - tempContact.normal, out rayCollide2, whatIsGround);
				if (rayCollide2.normal.y > walkableSlopeTolerence && ((whatIsGround & 1 << (tempContact.otherCollider.gameObject.layer)) != 0) && Vector3.Distance (transform.position + rb.centerOfMass, rayCollide2.point) < cRad + skinWidth && setToGround == false && Vector3.Angle (tempContact.normal, Vector3.up) < (90f * walkableSlopeTolerence)) {
					setToGround = true;
					lockDirection = false;
					onSteepGround = false;
				}
				if (tempContact.normal.y > 0.2f && ((whatIsSlope & 1 << (tempContact.otherCollider.gameObject.layer)) != 0)) {
					setToHangSlope = true;
				}
				if (setToHangSlope == true && setToGround == true) {
					setToHangSlope = false;
				}
				if (onGround == true) {
					if (currentObj != null && useObj.objType != "box" || currentObj == null) {
						if (tempContact.otherCollider.GetComponent <ObjectUsage> () != null && tempContact.otherCollider.GetComponent <ObjectUsage> ().objType == "box") {
							onItemBox = true;
						}
					}
				}
				currentBox = null;
				if (tempContact.otherCollider.tag == "Box" || onItemBox == true) {
					if (Physics.Linecast (transform.position, tempContact.otherCollider.transform.position, out rayCollide3, whatIsACollision)) {
						if (rayCollide3.normal.y < 1f) {
							setToPushBox = true;
							currentBox = tempContact.otherCollider.transform.GetComponent <BoxCollider> ();
							boxRB = tempContact.otherCollider.GetComponent <Rigidbody> ();
							againstBox = true;
							if (anim.GetBool ("isPushing") == false) {
								anim.SetTrigger ("push");
								anim.SetBool ("isPushing", true);
							}
						}
					}
				}
				if (tempContact.otherCollider.tag == "Ladder") {
					currentLadder = tempContact.otherCollider.gameObject;
					//make sure you want to climb the ladder by the normals
					Physics.Linecast (transform.position, tempContact.point, out rayCollide2, whatIsACollision);
					float angleDiff = Vector3.Angle (rayCollide2.normal, currentLadder.transform.forward);
					float angleDiffTwo = Vector3.Angle (transform.forward, rayCollide2.normal);

					if (angleDiff < 10f || angleDiff > 170f) {
						if (angleDiffTwo > 155f) {
							onLadder = true;
							if (anim.GetBool ("isClimbing") == false) {
								anim.Play ("Idle", 0);
								anim.SetBool ("isClimbing", true);
								anim.ResetTrigger ("push");
								anim.SetTrigger ("onClimb");
							}
						}
					}
				} 
			}
			if (onLadder == false) {
				anim.SetBool ("isClimbing", false);
			}
			//deals with pushing and the crash collision with boxes
			if (setToPushBox == true) {
				againstBox = true;
				if (anim.GetBool ("isPushing") == false) {
					anim.ResetTrigger ("push");
					anim.SetTrigger ("push");
					anim.SetBool ("isPushing", true);
				}
			}else {
				againstBox = false;
			}
			if (againstAWall == false && againstBox == false) {//changed from againstAWall == true..otherwise would calcel pushing if theres a box pushing and clipping into a wall right below
				if (currentObj != null && useObj.objType != "box" || currentObj == null) {
					if (anim.GetBool ("isPushing") == true) {
						if (Physics.Linecast (transform.position, transform.position + transform.forward, out rayCollide3, whatIsACollision) == true) {
							if (rayCollide3.collider.gameObject.GetComponent <ObjectUsage> () == null || rayCollide3.collider.gameObject.GetComponent <ObjectUsage> ().objType != "box") {
								anim.SetBool ("isPushing", false);
							}
						}
					}
				}
			}

			//hugging a wall lock for better handling of auto air movement
			int it = 0;
			ContactPoint tempContactB;
			tempContactB = new ContactPoint ();
			while (huggingWall == false && it < collision.contacts.Length) {
				if (it != normalIndex) {
					tempContactB = collision.contacts [it];
					//is the contact a slope and of similar normal? --- OR normal is beyond walkability - this is interesting
					if (((whatIsSlope & 1 << (tempContactB.otherCollider.gameObject.layer)) != 0) && tempContactB.normal.y <= walkableSlopeTolerence || ((whatIsGround & 1 << (tempContactB.otherCollider.gameObject.layer)) != 0) && tempContactB.normal.y <= walkableSlopeTolerence) {
						huggingWall = true;
					} else {
						huggingWall = false;
					}
				} else {
					//just make sure this is false
					huggingWall = false;
				}

				if (huggingWall == false) {
					it++;
				}
			}

			if (setToGround == true) {
				if (tempContact.otherCollider.gameObject.GetComponent<MeshRenderer> () != null || tempContact.otherCollider.gameObject.GetComponent<Terrain> () != null) {
					if (prevGround == null || tempContact.otherCollider.gameObject != prevGround) {
						string groundMat = string.Empty;
						if (tempContact.otherCollider.gameObject.GetComponent<MeshRenderer> () != null) {
							groundMat = tempContact.otherCollider.gameObject.GetComponent <MeshRenderer> ().material.name;
						} else {
							groundMat = tempContact.otherCollider.gameObject.GetComponent <Terrain> ().materialType.ToString ();
						}
						foundMat = false;
						CycleMaterials (cementMaterials, groundMat);
						if (foundMat == false) {
							CycleMaterials (woodMaterials, groundMat);
						}
						if (foundMat == false) {
							CycleMaterials (stoneMaterials, groundMat);
						}
						if (foundMat == false) {
							CycleMaterials (tileMaterials, groundMat);
						}
						if (foundMat == false) {
							CycleMaterials (groundMaterials, groundMat);
						}
						if (foundMat == false) {
							CycleMaterials (grassMaterials, groundMat);
						}
						if (foundMat == false) {
							CycleMaterials (snowMaterials, groundMat);
						}
						if (foundMat == false) {
							CycleMaterials (metalMaterials, groundMat);
						}
						if (foundMat == false) {
							CycleMaterials (sandMaterials, groundMat);
						}
						if (foundMat == false) {
							CycleMaterials (waterMaterials, groundMat);
						}
						if (foundMat == false) {
							CycleMaterials (rockMaterials, groundMat);
						}
						if (foundMat == false) {
							CycleMaterials (dirtMaterials, groundMat);
						}
						if (foundMat == false) {
							groundID = 0;
						}
						prevGround = tempContact.otherCollider.gameObject;
					}
				} else {
					groundID = 0;
				}

				//set the specific ground clip for use
				if (onGround == false && delayed == true && hasLandedThisFrame == false) {
					Land ();
				}

				//resetting slide bool if landing
				if (slideDelay == true) {
					if (rb.velocity.y <= 0) {
						if (slidingDownSlope == true || anim.GetBool ("slidingDown") == true) {
							slidingDownSlope = false;
							StartCoroutine (Delay (16));
						}
					}
				}

				InclineGravity ((tempContact.point - (transform.position + rb.centerOfMass)).normalized);
			} else if (setToHangSlope == true) {//hang player on any surface the age which isnt a terrain but to a meshrenderer only..this still lets platforms to lift players up though...which is great
				if (onGround == true) {
					onGround = false;
					landDist = this.transform.position.y;
				}
				//added this initialization so the jumpNo doesnt accelerate when just walking down a slop (especial use cases - seems jumpno is able to grow massively and to a limit right  after a jump trampoline which fucks with stats)
				if (backOnSlope == false) {
					backOnSlope = true;
				}
				if (slidingDownSlope == false) {
					if (currentAnim.inFall == true && hasLandedThisFrame == false) {
						Land ();
					}
					slidingDownSlope = true;
					//also reset the air jums
					if (delayed == true) {
						jumpNo = 0;
					}
				}
			} else {
				//moved this above the other maco hug wall thing so it doesnt grab wall when landing..i think this may let players climb faster up a small slope with the bounce land...but probably only by a bit...and not much to care really since its picking up at different times
				if (huggingWall == true && collision.contacts.Length == 1) {
					if (rb.velocity.y >= 2 && Vector3.Magnitude (direction) == 1 || rb.velocity.y >= 0.5f && Vector3.Magnitude (direction) < 1) {
						onSteepGround = true;
						if (Vector3.Angle (-transform.forward, new Vector3 (collision.contacts [0].normal.x, 0, collision.contacts [0].normal.z)) <= 90f) {
							lockDirection = true;
						}
					}
				}
				if (huggingWall == false || Physics.Raycast (transform.position, -Vector3.up, 0.6f * cHeight, whatIsGround) == false) {
					gravityDirection = new Vector3 (0, Physics.gravity.y, 0); //gets used sometimes when not grounded
				}

				//for this to work - there must be no slots of ground that has the less than standablity ratio
				if (rayCollide2.normal.y < walkableSlopeTolerence) {
					if (rayCollide2.normal.y > 0) {
						if (rb.velocity.y > 1) {
							rb.velocity = Vector3.Lerp (rb.velocity, zeroVelocity, Time.fixedDeltaTime * 2f);
						}
					}
				}
			}
		}
	}

	void OnCollisionExit (Collision collision)
	{
		if (Physics.Linecast (transform.position, transform.position - Vector3.up * cHeight * 0.65f, out rayCollide3, whatIsACollision) && delayed == true && onLedge == false) {
			if (rayCollide3.normal.y > walkableSlopeTolerence) {
				if (rb.velocity.y > 0.3f && jumping == false && onLedge == false) {
					rb.velocity = new Vector3 (rb.velocity.x, -rb.velocity.y, rb.velocity.z);
					gravityDirection = new Vector3 (0, Physics.gravity.y, 0);
				}
			}
			if (onLadder == true) {
				if (!Physics.Raycast (transform.position, transform.forward, 1.5f, whatIsACollision)) {
					onLadder = false;
				}
			}
		} else {
			onGround = false;
			landDist = this.transform.position.y;
			onLadder = false;
			anim.ResetTrigger ("onClimb");
			anim.SetBool ("isClimbing", false);
			onSteepGround = false;
			if (lockDirection == true) {
				StopCoroutine ("RegainControl");
				StartCoroutine ("RegainControl");
			}
			if (slidingDownSlope == true && startedDelay == false) {
				StartCoroutine (Delay (18));
			}
			//stop the huggingWall bool when leaving a contact
			if (huggingWall == true) {
				huggingWall = false;
			}
			if (jumpNo == 0) {
				jumpNo = 1;
			}
		}
	}


	#region Methods


	void InclineGravity (Vector3 thisNormal)
	{
		gravityFactor = 1 + ((1 - thisNormal.y) / 1.5f);
		if (thisNormal == Vector3.zero) {
			thisNormal = Vector3.up;
		}
		gravityDirection = -thisNormal * Physics.gravity.y * gravityFactor;//also gravtiy here avoids pattern stuck at walls as if it pushes you over it..therefore you can walk across instead of trying to climb over the wall
	}


	void ExitPush ()
	{
		isPushing = false;
		anim.ResetTrigger ("push");
		anim.SetBool ("isPushing", false);
	}


	void Jump (string type)
	{

		if (jumpNo > 0 && type != "trampoline" && type != "lowLedge") {//make sure canDoNextJump only does work when trampoline isn't changing it
			canDoNextJump = false;
			type = "default";
			if (onGround == true) {
				jumpNo = 0;
			}
		}
		if (type == "default") {
			//play jump sound - also play jump sound for the trampoline
			jumpSIt = UnityEngine.Random.Range (0, jumpSounds.Length);
			sounds.clip = jumpSounds [jumpSIt];
			sounds.Play ();
			PlayFootStepSound ();//the stepsound function wont work in mid air so has to be played here
		}

		for (int it = 0; it < jumpForces.Length; it++) {
			if (jumpForces [it].jumpName == type) {
				jumpImpulse = jumpForces [it].forceAmount;
				if (type == "default" || type == "trampoline" || type == "lowLedge") {
					jumpType = 0;
				}
			}
		}
		//if you can shoot up on next jump, add some variation to the force
		if (canDoNextJump == true) {
			jumpImpulse = jumpImpulse * (1 + (0.2f * jumpNo));
		}

		//make sure any unwanted force doesn't influence the jump by resetting variables
		startedJump = false; 
		if (type == "autoLedge") {
			jumpNo = 0;
			canDoNextJump = false;
		}
		jumpNo += 1;
		//checking if player can do the 3rd potential jump
		dontTripleJump = false;
		if (onGround == false) {
			dontTripleJump = true;
		}

		jumping = true;
		prolongJumpDelay = true;
		delayed = false;//delayed only used for the sets of raystarts giving specific positions


		//chosen just reset the velocity for proper jumps
		if (jumpType == 0) {
			anim.StopPlayback ();
			anim.SetBool ("landed", false);
			anim.SetBool ("fallen", false);
			anim.ResetTrigger ("land");
			anim.Play ("Idle", 0);
			if (UnityEngine.Random.Range (0, 2) == 1) {
				anim.SetFloat ("jumpInt", -1);
			} else {
				anim.SetFloat ("jumpInt", 1);
			}
			anim.SetTrigger ("jumpNow");
		}
		StartCoroutine (Delay (1));
	}


	void Land ()
	{
		//cap the player's velocity as soon as they land
		if (onGround == false && grabWhileFalling == false && currentAnim.inALedgeClimbAnim == false && currentAnim.inHardLand == false && jumping == false) {

			if (vibrationOn) {
				foreach (Joystick joystick in input.controllers.Joysticks) {
					if (!joystick.supportsVibration) continue; // skip if this Joystick doesn't support vibration

					// Vibrate the motors:
					if (joystick.vibrationMotorCount > 0) joystick.SetVibration (0, 1f, 0.3f);
				}
			}

			if (currentPPRB != null) {//reset kinematic bool
				currentPPRB.isKinematic = false;
			}

			onGround = true;
			onSteepGround = false;
			anim.ResetTrigger ("falling");
			anim.ResetTrigger ("landed");
			anim.ResetTrigger ("onClimb");
			Physics.Raycast (transform.position, -Vector3.up, out rayCollide3, 3, whatIsACollision);
			foundMat = false;
			string groundMat = string.Empty;
			if (rayCollide3.collider != null) {
				if (landDist - this.transform.position.y >= landDistance) {
					if (UnityEngine.Random.Range (0, 2) == 0) {
						soundsAlt.clip = bigLandSound;
					} else {
						soundsAlt.clip = bigLandSound2;
					}
					soundsAlt.Play ();
					landDist = 0;
				}else{
					//only play these sound  in terms of falls so landing in springs etc wont hammper the sound
					if (rayCollide3.collider.gameObject.GetComponent<MeshRenderer> () != null) {
						groundMat = rayCollide3.collider.gameObject.GetComponent <MeshRenderer> ().material.name;
					} else if (rayCollide3.collider.gameObject.GetComponent <Terrain> () != null) {
						groundMat = rayCollide3.collider.gameObject.GetComponent <Terrain> ().materialType.ToString ();
					}

					CycleMaterials (cementMaterials, groundMat);
					if (foundMat == false) {
						CycleMaterials (woodMaterials, groundMat);
					}
					if (foundMat == false) {
						CycleMaterials (stoneMaterials, groundMat);
					}
					if (foundMat == false) {
						CycleMaterials (tileMaterials, groundMat);
					}
					if (foundMat == false) {
						CycleMaterials (groundMaterials, groundMat);
					}
					if (foundMat == false) {
						CycleMaterials (grassMaterials, groundMat);
					}
					if (foundMat == false) {
						CycleMaterials (snowMaterials, groundMat);
					}
					if (foundMat == false) {
						CycleMaterials (metalMaterials, groundMat);
					}
					if (foundMat == false) {
						CycleMaterials (sandMaterials, groundMat);
					}
					if (foundMat == false) {
						CycleMaterials (waterMaterials, groundMat);
					}
					if (foundMat == false) {
						CycleMaterials (rockMaterials, groundMat);
					}
					if (foundMat == false) {
						CycleMaterials (dirtMaterials, groundMat);
					}
					if (foundMat == false) {
						groundID = 0;
					}
					//default handling function from landSounds (isnt an array of landSounds as its picking different options from other scripts towards their respective collisions
					if (groundID == 0) {
						landSIt = UnityEngine.Random.Range (0, 3);
						soundsAlt.clip = landSounds [landSIt];
					}
					if (groundID == 1) {
						soundsAlt.clip = woodLandSound;
					}
					if (groundID == 2) {
						soundsAlt.clip = stoneLandSound;
					}
					if (groundID == 3) {
						soundsAlt.clip = tileLandSound;
					}
					if (groundID == 4) {
						soundsAlt.clip = groundLandSound;
					}
					if (groundID == 5) {
						soundsAlt.clip = grassLandSound;
					}
					if (groundID == 6) {
						soundsAlt.clip = snowLandSound;
					}
					if (groundID == 7) {
						soundsAlt.clip = metalLandSound;
					}
					if (groundID == 8) {
						soundsAlt.clip = sandLandSound;
					}
					if (groundID == 9) {
						soundsAlt.clip = waterLandSound;
					}
					if (groundID == 10) {
						soundsAlt.clip = rockLandSound;
					}
					if (groundID == 11) {
						soundsAlt.clip = dirtLandSound;
					}
					soundsAlt.Play ();
					}
			}


			anim.SetTrigger ("land");
			if (currentAnim.locomotionBlend == false && currentAnim.inALedgeClimbAnim == false && movedUpLedge == false) {
				anim.SetBool ("landed", true);
			}

			//also reset the jumpStop bool
			if (stoppedMidAir == true) {
				stoppedMidAir = false;
			}
			if (prolongJumpDelay == true) {
				prolongJumpDelay = false;
			}
			if (jumpNo < 3 && dontTripleJump == false) {
				canDoNextJump = true;
			}
			if (canDoNextJump == false || jumpNo >= 3) {
				jumpNo = 0;
				canDoNextJump = false;
			}
			StartCoroutine (Delay (14));
			if (slideDelay == true) {
				anim.SetBool ("landed", true);
			}
			if (hasLandedThisFrame == false) {
				hasLandedThisFrame = true;
				StartCoroutine ("WaitForEnd");
			}
		}
	}

	/// <summary>
	/// cycles through the material names of the ground collider touching the player
	/// so correct footstep sounds can be initiated when walking
	/// </summary>
	/// <param name="matList">Material list.</param>
	/// <param name="matName">Mat name.</param>
	void CycleMaterials (string[] matList, string matName)
	{

		for (int it = 0; it < matList.Length && foundMat == false; it++) {
			if (matList [it] == matName || (matList [it] + " (Instance)") == matName) {
				foundMat = true;
			}
		}
		if (foundMat == true) {
			if (matList == cementMaterials) {
				groundID = 0;
			}
			if (matList == woodMaterials) {
				groundID = 1;
			}
			if (matList == stoneMaterials) {
				groundID = 2;
			}
			if (matList == tileMaterials) {
				groundID = 3;
			}
			if (matList == groundMaterials) {
				groundID = 4;
			}
			if (matList == grassMaterials) {
				groundID = 5;
			}
			if (matList == snowMaterials) {
				groundID = 6;
			}
			if (matList == metalMaterials) {
				groundID = 7;
			}
			if (matList == sandMaterials) {
				groundID = 8;
			}
			if (matList == waterMaterials) {
				groundID = 9;
			}
			if (matList == rockMaterials) {
				groundID = 10;
			}
			if (matList == dirtMaterials) {
				groundID = 11;
			}

		}
	}


	void PlayFootStepSound ()
	{
		//play random footstep clip
		stepInt = UnityEngine.Random.Range (0, 4);
		if (stepInt == prevStepInt) {
			stepInt++;
			if (stepInt >= 4) {
				stepInt = 0;
				if (prevStepInt == 0) {
					stepInt = 1;
				}
			}
		}
		prevStepInt = stepInt;
		if (groundID == 0) {
			tempStep = cementFootSteps [stepInt];
		}
		if (groundID == 1) {
			tempStep = woodFootSteps [stepInt];
		}
		if (groundID == 2) {
			tempStep = stoneFootSteps [stepInt];
		}
		if (groundID == 3) {
			tempStep = tileFootSteps [stepInt];
		}
		if (groundID == 4) {
			tempStep = groundFootSteps [stepInt];
		}
		if (groundID == 5) {
			tempStep = grassFootSteps [stepInt];
		}
		if (groundID == 6) { 
			tempStep = snowFootSteps [stepInt];
		}
		if (groundID == 7) {
			tempStep = metalFootSteps [stepInt];
		}
		if (groundID == 8) {
			tempStep = sandFootSteps [stepInt];
		}
		if (groundID == 9) {
			tempStep = waterFootSteps [stepInt];
		}
		if (groundID == 10) {
			tempStep = rockFootSteps [stepInt];
		}
		if (groundID == 11) {
			tempStep = dirtFootSteps [stepInt];
		}


		footSteps.clip = tempStep;
		footSteps.PlayDelayed (0);
		int foleyInt = UnityEngine.Random.Range (0, foleySounds.Length);
		foleySound.clip = foleySounds [foleyInt];
		foleySound.PlayDelayed (0);
		stepDelay = true;
		StartCoroutine ("ClipDelay");

	}

	IEnumerator RegainControl(){
		yield return new WaitForSeconds (0.5f);
		lockDirection = false;
	}

	IEnumerator WaitForEnd ()
	{
		yield return new WaitForEndOfFrame ();
		hasLandedThisFrame = false;
	}


	IEnumerator PreventFastFall ()
	{

		yield return new WaitForSeconds (0.2f);
		yield return new WaitForEndOfFrame ();
		slowFall = false;
	}


	IEnumerator Delay (int delayNo)
	{
		if (delayNo == 1) {
			int currentJumpNo = jumpNo;
			yield return new WaitForSeconds (0.2f);
			delayed = true;
			//prolong jump boost delay
			yield return new WaitForSeconds (1f);
			if (currentJumpNo == jumpNo) {
				prolongJumpDelay = false;
			}
		}
		if (delayNo == 2) {
			yield return new WaitForSeconds (0.5f);
			fallDelay = false;
		}
		if (delayNo == 10) {
			yield return new WaitForSeconds (0.4f);
			pushDelay = false;
		}
		//air moveemnt delay ot stop the bug of climaing objects accelerating the player away
		if (delayNo == 14) {
			yield return new WaitForSeconds (0.3f);
			if (onGround == true) {
				canDoNextJump = false;
			}
		}
		//crouchDelays
		if (delayNo == 15) {
			yield return new WaitForSeconds (0.5f);
			if (isCrouching == true) {
				capCol.isTrigger = true;
				sphereCol.isTrigger = false;
			} else {
				sphereCol.isTrigger = true;
				capCol.isTrigger = false;
			}
			crouchDelay = false;
		}

		if (delayNo == 16) {
			slideDelay = false;
			yield return new WaitForSeconds (1);
			slideDelay = true;
			startedSliding = false;
			anim.SetBool ("slidingDown", false);
		}


		if (delayNo == 17) {
			yield return new WaitForSeconds (1);
			if (startedSliding == false && slidingDownSlope == true) {
				startedSliding = true;
			}
		}

		if (delayNo == 18) {
			startedDelay = true;
			yield return new WaitForSeconds (0.8f);
			if (backOnSlope == false) {
				slidingDownSlope = false;
				startedSliding = false;
				slideDelay = true;
				anim.SetBool ("fallen", true);
			} else {
				startedDelay = false;
			}
		}

		//set rigidbody back to dynamic if kinematic
		if (rb.isKinematic == true && died == false) {
			rb.isKinematic = false;
		}

	}
		
	IEnumerator LedgeDelay ()
	{
		yield return new WaitForSeconds (0.3f);
		yield return new WaitForEndOfFrame ();
		ledgeDelay = false;
	}

	IEnumerator ResetPunchIt ()
	{
		yield return new WaitForSeconds (1f);
		yield return new WaitForEndOfFrame ();
		punchIt = 0;
	}

	//time delay release for pickup objects
	IEnumerator ReleaseObj ()
	{
		inRelease = true;
		yield return new WaitForSeconds (0.3f);
		yield return new WaitForEndOfFrame ();
		anim.SetTrigger ("throw");
		if(vibrationOn){
			foreach (Joystick joystick in input.controllers.Joysticks) {
				if (!joystick.supportsVibration) continue; // skip if this Joystick doesn't support vibration

				// Vibrate the motors:
				if (joystick.vibrationMotorCount > 0) joystick.SetVibration (0, 0.8f, 0.3f);
			}
		}


		throwIt = UnityEngine.Random.Range(0, 3);
		if (throwIt == 0) {
			soundsAlt.clip = throwSound;
		} 
		if (throwIt == 1) {
			soundsAlt.clip = throwSound2;
		}
		if (throwIt == 2) {
			soundsAlt.clip = throwSound3;
		}
		soundsAlt.loop = false;
		soundsAlt.Play ();
		inRelease = false;

		currentObj.transform.SetParent (null);
		currentObjRB.useGravity = true;
		currentObjRB.velocity = zeroVelocity;

		currentObjRB.angularVelocity = zeroVelocity;//just a little safety measure since box seems to drag player...shouldt really have to do this
		currentObjRB.AddForce (cam.transform.forward * throwForce, ForceMode.Impulse);
		if (useObj.objType == "box") {
			currentObjRB.drag = boxDrag;
			currentObjRB.angularDrag = boxAng;
			boxSound.Stop ();
			boxSound = null;
			anim.SetBool ("isPushing", false);
		}
		if (useObj.changeConstraints == true) {
			currentObjRB.freezeRotation = false;
		}


		StartCoroutine (CollisionDelay (currentObj));

		if (currentObj.gameObject.GetComponent <PhysSound.PhysSoundObject> () != null) {
			currentObj.gameObject.GetComponent <PhysSound.PhysSoundObject> ().SetEnabled (true);
		}

		anim.SetBool ("holding", false);
		currentObj = null;
		currentObjRB = null;
		useObj.holdingObj = false;
		useObj.transparentOn = false;
		if (useObj.objType == "plug") {
			useObj.gameObject.GetComponent <CreateWall> ().SpawnTheWall (false);
		}
		useObj = null;
	}

	public void DropObj(){
		anim.SetTrigger ("putDown");
		inRelease = false;

		currentObj.transform.SetParent (null);
		currentObjRB.useGravity = true;
		currentObjRB.velocity = zeroVelocity;
		currentObjRB.angularVelocity = zeroVelocity;//just a little safety measure since box seems to drag player...shouldt really have to do this
		if (useObj.objType == "box") {
			currentObjRB.drag = boxDrag;
			currentObjRB.angularDrag = boxAng;
			boxSound.Stop ();
			boxSound = null;
			anim.SetBool ("isPushing", false);
		}
		if (useObj.changeConstraints == true) {
			currentObjRB.freezeRotation = false;
		}

		StartCoroutine (CollisionDelay (currentObj));

		if (currentObj.gameObject.GetComponent <PhysSound.PhysSoundObject> () != null) {
			currentObj.gameObject.GetComponent <PhysSound.PhysSoundObject> ().SetEnabled (true);
		}

		anim.SetBool ("holding", false);
		currentObj = null;
		currentObjRB = null;
		useObj.holdingObj = false;
		useObj.transparentOn = false;
		if (useObj.objType == "plug") {
			useObj.gameObject.GetComponent <CreateWall> ().SpawnTheWall (false);
		}
		useObj = null;

	}

	IEnumerator ClipDelay ()
	{
		yield return new WaitForEndOfFrame(); 
		//just to play the sound the moment the player moves off at full max speed
		if (Vector3.Magnitude (direction) <= 0.5f && firstStep == false || input.GetButton ("Walk")) {
			if(input.GetButton ("Walk")){
				yield return new WaitForSeconds (0.8f);
			}else {
				yield return new WaitForSeconds (1f - Vector3.Magnitude (direction));
			}
		} else {
			
			yield return new WaitForSeconds (0.4f);
		}
		stepDelay = false;
	}

	IEnumerator CollisionDelay(GameObject obj){
		yield return new WaitForSeconds(0.1f);
		Physics.IgnoreCollision (obj.GetComponent <Collider> (), capCol, false);
	}

	IEnumerator LoadNextLevel ()
	{
		yield return new WaitForSeconds (2f);
		yield return new WaitForEndOfFrame ();
		UnityEngine.Application.LoadLevel (3);
	}

	IEnumerator LedgeClimbTimeOut(){
		yield return new WaitForSeconds(3f);
		jumpNo = 0;
		if (gravityIntesnity != 2.5f) {
			gravityIntesnity = 2.5f;
		}
		rb.velocity = Vector3.Lerp(rb.velocity, new Vector3(0, rb.velocity.y, 0), Time.fixedDeltaTime * 50f);
		gravityDirection = gravityDirection * 5;
		movedUpLedge = false;
	}
	#endregion
}
