/*
 * Moves the second player's piece over a grid board and runs its actions. Each frame it counts
 * down a move cooldown and reads the keyboard or second-joystick input to step one cell. Once the
 * scheduled hop animation ends, it colors the tile and checks the new cell for the other player,
 * bombs, laser pickups and the trophy. Moves, bombs, arrows and lasers all check the shared
 * action, finishMoving and holdingTrophy flags, which respawn and timed Invoke callbacks switch.
 * Board contents, stage size and statistics live in static BoardController fields, while tiles,
 * arrows, lasers, the board controller and the cooldown bar are driven by SendMessage.
 */
using UnityEngine;

public class PlayerTwoController : PlayerController
{	
	public GameObject cooldownBar;
	public GameObject boardController;
	public GameObject bombText;
	public GameObject laserText;

	public string color;

	public AudioSource carrotPickupSound;

	//cooldowns
	private float defaultCD;

	//position
	private bool facingLeft;
	/// <summary>
	/// Grid cell indices of the piece, used to index BoardController.board and to bounds-check each
	/// step against stageWidth and stageHeight before canMove is asked.
	/// </summary>
	private int currentX;
	private int currentY;

	//cooldowns
	private float moveCooldown;
	/// <summary>
	/// Length of the current cooldown when it was last set, kept as the denominator for the
	/// cooldown bar percentage.
	/// </summary>
	private float moveInitialCD;

	//checks
	private bool moved;

	/// <summary>
	/// Static, so shared by every instance; set false in Start and true each time this player drops
	/// a bomb.
	/// </summary>
	public static bool onBomb;
	/// <summary>
	/// True from respawn until the delayed spawn callback runs.
	/// </summary>
	public static bool spawning;

	private int numBomb;
	private int numLaser;

	/// <summary>
	/// Gates moving, bombs, arrows and lasers; cleared while an arrow is being aimed and from
	/// respawn until allowAction runs.
	/// </summary>
	private bool action;
	/// <summary>
	/// Facing code: 0 up, 1 right, 2 down, 3 left; it picks the arrow's starting rotation and the
	/// laser's direction.
	/// </summary>
	private int direction;
	/// <summary>
	/// 1 while the arrow key is held and an arrow is being aimed, otherwise 0.
	/// </summary>
	private int shooting;
	/// <summary>
	/// Current arrow rotation in degrees, so each re-aim rotates only by the difference from it.
	/// </summary>
	private float arrowAngle;
	/// <summary>
	/// False while a hop animation plays; allowMoving restores it 0.1 seconds after the step
	/// starts.
	/// </summary>
	private bool finishMoving;

	/// <summary>
	/// Height of the sprite above its tile's center; setCoor adds it to y and laser spawns subtract
	/// it to return to tile level.
	/// </summary>
	private float yOffset = GameCons.playerYOffset;
	private float zOffset = GameCons.playerZOffset;

	/// <summary>
	/// Makes setMoveCooldown run once per step even though moved stays true for several frames.
	/// </summary>
	private bool cooldownSet;

	private bool holdingTrophy;
	/// <summary>
	/// Seconds the trophy has been carried; reset to 0 on each pickup.
	/// </summary>
	private float trophyTimer;

	/// <summary>
	/// True when an arrow may be fired; cleared on release and restored by canShoot after
	/// GameCons.arrowCooldown.
	/// </summary>
	private bool arrowCooldown;

	/// <summary>
	/// Mirrors the animator's Ready bool, so SetBool is only called when the state changes.
	/// </summary>
	private bool ready;

	/// <summary>
	/// Cleared when a laser fires and restored by allowLaser after GameCons.laserTimer, allowing
	/// one laser at a time.
	/// </summary>
	private bool laserShot;

	/// <summary>
	/// Records which directions stepped in the first input pass of this frame; Update clears them
	/// at its start.
	/// </summary>
	private bool movedRight;
	private bool movedLeft;
	private bool movedUp;
	private bool movedDown;

	Animator anim;

	//spawned objects
	private GameObject arrowClone;
	private GameObject laserClone;

	//prefabs
	private Object bomb;
	/// <summary>
	/// Prefabs loaded from Resources by path in Start and cloned with Instantiate.
	/// </summary>
	private Object explosion;
	private Object arrow;
	private Object laser;
	private Object bombSound;
	private Object laserSound;

	void Start ()
	{
		// A speed option of 0 would divide by zero, so a fixed 0.1 seconds is used; otherwise a
		// speed of 4 gives 0.25 seconds.
		if(GameCons.optionSpeed == 0)
		{
			defaultCD = 0.1f;
		}
		else
		{
			defaultCD = 1f/GameCons.optionSpeed;
		}

		//initialize variables
		facingLeft = true;

		moveCooldown = defaultCD;
		moveInitialCD = defaultCD;

		moved = false;

		numBomb = 0;
		numLaser = 0;
		bombText.guiText.text = numBomb.ToString();

		action = true;
		onBomb = false;

		direction = 3;
		shooting = 0;
		arrowAngle = 0;

		finishMoving = true;

		cooldownSet = false;

		holdingTrophy = false;
		trophyTimer = 0f;

		arrowCooldown = false;

		ready = false;

		laserShot = true;

		// canShoot is the only place arrowCooldown becomes true, so with the arrow option off the
		// arrow key never fires.
		if(GameCons.optionArrow)
		{
			Invoke("canShoot", GameCons.arrowCooldown);
		}

		anim = GetComponent<Animator>();

		if(GameCons.optionBomb)
		{
			// A zero first delay grants one bomb at once, then one more every bombCooldown seconds
			// with no upper limit.
			InvokeRepeating("addBomb", 0, GameCons.bombCooldown);	
		}

		bomb = Resources.Load("Prefabs/Bomb");
		explosion = Resources.Load("Prefabs/Explosion");
		arrow = Resources.Load("Prefabs/Arrow");
		laser = Resources.Load("Prefabs/Laser");
		bombSound = Resources.Load("Prefabs/SoundBomb");
		laserSound = Resources.Load("Prefabs/SoundLaser");
	}

	void Update ()
	{
		movedRight = false;
		movedLeft = false;
		movedUp = false;
		movedDown = false;

		// Once the game is over, all input, the trophy timer and the cooldown bar stop updating.
		if(!BoardController.gameOver)
		{
			// The cooldown keeps falling below zero; it is only ever compared with zero.
			moveCooldown -= Time.deltaTime;

			// Ready turns on when actions are allowed and the cooldown has run out, and turns off
			// again as soon as either stops being true.
			if(action && moveCooldown <= 0 && !ready)
			{
				anim.SetBool("Ready", true);
				ready = true;
			}
			else if(ready)
			{
				if(!action || moveCooldown > 0)
				{
					anim.SetBool("Ready", false);
					ready = false;									
				}
			}

			//increment moves
			if(moved && finishMoving)
			{
				// moved is set on the key press, but this block waits until the hop ends, so the
				// tile is colored and the new cell checked only after the sprite lands.
				BoardController.statMovesTwo++;

				colorFloor();

				moved = false;
				cooldownSet = false;

				// findPlayer runs first; a collision with player one respawns both pieces and
				// parks this one far off the board before the item checks run.
				findPlayer();
				findBomb();
				// Laser pickups are not collected while the trophy is carried, so they stay on the
				// board.
				if(!holdingTrophy)
				{
					findLaser();
				}
				findTrophy();
			}

			if(moved && !cooldownSet)
			{
				// The cooldown restarts once per step; cooldownSet keeps it from restarting on
				// each later frame in which moved is still true.
				cooldownSet = true;
				setMoveCooldown();
			}
		
			//movement keys
			if(action && finishMoving)
			{
				// The key turns the sprite and sets direction even when the step is refused by
				// cooldown, board edge or canMove, so the player can aim without moving.
				if(Input.GetKeyDown(KeyCode.Joystick2Button1) || Input.GetKeyDown(KeyCode.D))
				{
					if(facingLeft)
					{
						FlipSprite();
					}

					// The bounds test comes before canMove, so canMove never gets an off-board
					// cell; with stageWidth 8 and currentX 7, the step right is refused.
					if(finishMoving && moveCooldown <= 0 && currentX+1 < BoardController.stageWidth && BoardController.canMove(currentX+1, currentY))
					{
						movedRight = true;
						moveRight();
						currentX++;
						moved = true;
					}

					direction = 1;
				}
				
				if(Input.GetKeyDown(KeyCode.Joystick2Button2) || Input.GetKeyDown(KeyCode.A))
				{
					if(!facingLeft)
					{
						FlipSprite();
					}

					if(finishMoving && moveCooldown <= 0 && currentX-1 >= 0 && BoardController.canMove(currentX-1, currentY))
					{
						movedLeft = true;
						moveLeft();
						currentX--;
						moved = true;
					}

					direction = 3;
				}
					
				// Up and down never flip the sprite; only the horizontal keys change facing.
				if(Input.GetKeyDown(KeyCode.Joystick2Button3) || Input.GetKeyDown(KeyCode.W))
				{
					if(finishMoving && moveCooldown <= 0 && currentY+1 < BoardController.stageHeight && BoardController.canMove(currentX, currentY+1))
					{
						movedUp = true;
						moveUp();
						currentY++;
						moved = true;
					}

					direction = 0;
				}

				if(Input.GetKeyDown(KeyCode.Joystick2Button0) || Input.GetKeyDown(KeyCode.S))
				{
					if(finishMoving && moveCooldown <= 0 && currentY-1 >= 0 && BoardController.canMove(currentX, currentY-1))
					{
						movedDown = true;
						moveDown();
						currentY--;
						moved = true;
					}

					direction = 2;
				}

				// This second pass repeats each direction but skips any that already moved this
				// frame; because every move needs finishMoving and sets it false, at most one step
				// happens per frame.
				if(Input.GetKeyDown(KeyCode.Joystick2Button1) || Input.GetKeyDown(KeyCode.D))
				{
					if(!movedRight)
					{
						if(facingLeft)
						{
							FlipSprite();
						}

						if(finishMoving && moveCooldown <= 0 && currentX+1 < BoardController.stageWidth && BoardController.canMove(currentX+1, currentY))
						{
							moveRight();
							currentX++;
							moved = true;
						}

						direction = 1;
					}
				}
				
				if(Input.GetKeyDown(KeyCode.Joystick2Button2) || Input.GetKeyDown(KeyCode.A))
				{
					if(!movedLeft)
					{
						if(!facingLeft)
						{
							FlipSprite();
						}

						if(finishMoving && moveCooldown <= 0 && currentX-1 >= 0 && BoardController.canMove(currentX-1, currentY))
						{
							moveLeft();
							currentX--;
							moved = true;
						}

						direction = 3;
					}
				}
					
				if(Input.GetKeyDown(KeyCode.Joystick2Button3) || Input.GetKeyDown(KeyCode.W))
				{
					if(!movedUp)
					{
						if(finishMoving && moveCooldown <= 0 && currentY+1 < BoardController.stageHeight && BoardController.canMove(currentX, currentY+1))
						{
							moveUp();
							currentY++;
							moved = true;
						}

						direction = 0;
					}
				}

				if(Input.GetKeyDown(KeyCode.Joystick2Button0) || Input.GetKeyDown(KeyCode.S))
				{
					if(!movedDown)
					{
						if(finishMoving && moveCooldown <= 0 && currentY-1 >= 0 && BoardController.canMove(currentX, currentY-1))
						{
							moveDown();
							currentY--;
							moved = true;
						}

						direction = 2;
					}
				}
			}


			//action keys
			if(Input.GetKeyDown(KeyCode.Joystick2Button5) || Input.GetKeyDown(KeyCode.Keypad0))
			{
				// A bomb is dropped only when the short downward ray on the item layer finds no
				// Bomb-tagged object, so two bombs never share a cell; other items do not block a
				// drop.
				if(action && !holdingTrophy && finishMoving && numBomb > 0)
				{
					//check if on bomb
					RaycastHit2D hit = Physics2D.Raycast(transform.position, new Vector2(0,-0.2f), 0.2f, GameCons.itemLayerMask);
					if(hit.collider != null)
					{
						if(hit.collider.gameObject.tag != "Bomb")
						{
							dropBomb();
							BoardController.statBombsTwo++;
						}
					}
					else
					{
						dropBomb();
						BoardController.statBombsTwo++;
					}
				}
			}
			if(Input.GetKeyDown(KeyCode.Joystick2Button4) || Input.GetKeyDown(KeyCode.Keypad4))
			{
				// Pressing locks the other actions and spawns an arrow rotated to match the facing
				// direction: 0 right, 90 up, 180 left, 270 down.
				if(action && !holdingTrophy && finishMoving && arrowCooldown && shooting == 0)
				{
					action = false;
					shooting++;

					if(direction == 0)
					{
						arrowClone = Instantiate(arrow, new Vector3(this.transform.position[0],this.transform.position[1]+GameCons.arrowYOffset,this.transform.position[2]+GameCons.arrowZ), Quaternion.identity) as GameObject;
						arrowClone.transform.Rotate(new Vector3(0,0,90));	
						arrowAngle = 90;
					}
					else if(direction == 1)
					{
						arrowClone = Instantiate(arrow, new Vector3(this.transform.position[0],this.transform.position[1]+GameCons.arrowYOffset,this.transform.position[2]+GameCons.arrowZ), Quaternion.identity) as GameObject;
						arrowAngle = 0;
					}
					else if(direction == 2)
					{
						arrowClone = Instantiate(arrow, new Vector3(this.transform.position[0],this.transform.position[1]+GameCons.arrowYOffset,this.transform.position[2]+GameCons.arrowZ), Quaternion.identity) as GameObject;
						arrowClone.transform.Rotate(new Vector3(0,0,-90));	
						arrowAngle = 270;
					}
					else if(direction == 3)
					{
						arrowClone = Instantiate(arrow, new Vector3(this.transform.position[0],this.transform.position[1]+GameCons.arrowYOffset,this.transform.position[2]+GameCons.arrowZ), Quaternion.identity) as GameObject;
						arrowClone.transform.Rotate(new Vector3(0,0,180));	
						arrowAngle = 180;
					}
				}
			}
			if(Input.GetKey(KeyCode.Joystick2Button4) || Input.GetKey(KeyCode.Keypad4))
			{
				if(shooting == 1 && !holdingTrophy && finishMoving && arrowCooldown)
				{
					// While the key is held, the second player's axes re-aim the arrow; both axes
					// at zero leave it unchanged.
					float hori = Input.GetAxis("Horizontal2");
					float vert = Input.GetAxis("Vertical2");
					
					if(hori != 0 || vert != 0)
					{
						float angle = arrowAngle;
						
						if(hori == 0)
						{
							if(vert > 0)
							{
								angle = 90;
							}
							else if(vert < 0)
							{
								angle = 270;
							}
						}
						else
						{
							// Atan only covers -90 to 90 degrees, so the left half-plane adds 180:
							// hori -1 and vert 1 give -45 + 180 = 135, up-left.
							angle = Mathf.Atan(vert/hori)*Mathf.Rad2Deg;
						}
						
						if(hori < 0)
						{
							angle += 180;
						}
						
						// The arrow was already rotated by arrowAngle, so rotating by the
						// difference leaves its absolute rotation equal to the new angle.
						arrowClone.transform.Rotate(new Vector3(0,0,angle - arrowAngle));
						arrowAngle = angle;
					}
				}
			}
			if(Input.GetKeyUp(KeyCode.Joystick2Button4) || Input.GetKeyUp(KeyCode.Keypad4))
			{
				if(shooting == 1 && !holdingTrophy && finishMoving && arrowCooldown)
				{
					// On release, the arrow is told to fly at the stored angle, actions unlock and
					// the arrow cooldown restarts.
					arrowCooldown = false;

					if(arrowClone != null)
					{
						arrowClone.SendMessage("shoot", arrowAngle);
					}

					action = true;
					shooting--;

					Invoke("canShoot", GameCons.arrowCooldown);
					BoardController.statArrowsTwo++;
				}
			}
			if(Input.GetKeyDown(KeyCode.Joystick2Button8) || Input.GetKeyDown(KeyCode.Keypad1))
			{
				// A laser fires only in the facing direction and only when the next cell is on the
				// board and canMove allows it; the first shot clears laserShot, so the later
				// direction checks in the same frame cannot fire.
				if(action && numLaser > 0 && !holdingTrophy && finishMoving)
				{
					if(direction == 0 && currentY < BoardController.stageHeight-1 && laserShot && BoardController.canMove(currentX, currentY+1))
					{
						laserShot = false;
						// The laser spawns laserPosOffset toward the shot direction at tile level
						// and is given velocity along that axis; setDirection tells it which way
						// it travels.
						laserClone = Instantiate(laser, new Vector3(this.transform.position[0],this.transform.position[1]+GameCons.laserPosOffset-yOffset,GameCons.laserZ), Quaternion.identity) as GameObject;
						laserClone.transform.Rotate(new Vector3(0,0,90));
						laserClone.gameObject.SendMessage("setDirection", 0);
						laserClone.rigidbody2D.velocity = new Vector3(0, GameCons.laserVelocity, 0);
						numLaser--;
						laserText.guiText.text = numLaser.ToString();
						BoardController.statLasersTwo++;
						Instantiate(laserSound, GameCons.camPos, Quaternion.identity);
						Invoke("allowLaser", GameCons.laserTimer);
					}
					if(direction == 1 && currentX < BoardController.stageWidth-1 && laserShot && BoardController.canMove(currentX+1, currentY))
					{
						laserShot = false;
						laserClone = Instantiate(laser, new Vector3(this.transform.position[0]+GameCons.laserPosOffset,this.transform.position[1]-yOffset,GameCons.laserZ), Quaternion.identity) as GameObject;
						laserClone.gameObject.SendMessage("setDirection", 1);
						laserClone.rigidbody2D.velocity = new Vector3(GameCons.laserVelocity, 0, 0);
						numLaser--;
						laserText.guiText.text = numLaser.ToString();
						BoardController.statLasersTwo++;
						Instantiate(laserSound, GameCons.camPos, Quaternion.identity);
						Invoke("allowLaser", GameCons.laserTimer);
					}
					if(direction == 2 && currentY > 0 && laserShot && BoardController.canMove(currentX, currentY-1))
					{
						laserShot = false;
						laserClone = Instantiate(laser, new Vector3(this.transform.position[0],this.transform.position[1]-GameCons.laserPosOffset-yOffset,GameCons.laserZ), Quaternion.identity) as GameObject;
						laserClone.transform.Rotate(new Vector3(0,0,-90));
						laserClone.gameObject.SendMessage("setDirection", 2);
						laserClone.rigidbody2D.velocity = new Vector3(0, -1*GameCons.laserVelocity, 0);
						numLaser--;
						laserText.guiText.text = numLaser.ToString();
						BoardController.statLasersTwo++;
						Instantiate(laserSound, GameCons.camPos, Quaternion.identity);
						Invoke("allowLaser", GameCons.laserTimer);
					}
					if(direction == 3 && currentX > 0 && laserShot && BoardController.canMove(currentX-1, currentY))
					{
						laserShot = false;
						laserClone = Instantiate(laser, new Vector3(this.transform.position[0]-GameCons.laserPosOffset,this.transform.position[1]-yOffset,GameCons.laserZ), Quaternion.identity) as GameObject;
						laserClone.transform.Rotate(new Vector3(0,0,180));
						laserClone.gameObject.SendMessage("setDirection", 3);
						laserClone.rigidbody2D.velocity = new Vector3(-1*GameCons.laserVelocity, 0, 0);
						numLaser--;
						laserText.guiText.text = numLaser.ToString();
						BoardController.statLasersTwo++;
						Instantiate(laserSound, GameCons.camPos, Quaternion.identity);
						Invoke("allowLaser", GameCons.laserTimer);
					}
				}
			}

			//check for trophy
			if(trophyTimer >= GameCons.trophyTimer)
			{
				// The check runs before this frame's time is added, so win goes out on the frame
				// after the carried time reaches the limit, and again on each later frame while
				// the game is not over.
				boardController.SendMessage("win", 2);
			}
			if(holdingTrophy)
			{
				trophyTimer += Time.deltaTime;
			}

			//cooldown bar
			cooldownBar.SendMessage("setCDBar", findCooldownRatio(moveCooldown, moveInitialCD));
		}
	}

	void FlipSprite()
	{
		// facingLeft tracks the mirroring, which is done by negating the x scale.
		facingLeft = !facingLeft;
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		this.transform.localScale = theScale;
	}

	public void setStartCoorX(int x)
	{
		// Only stores the column; setStartCoorY does the placement, so X must be set first.
		currentX = x;
	}

	public void setStartCoorY(int y)
	{
		currentY = y;
		setCoor(currentX, currentY);
	}

	//sets coordinates on board
	public void setCoor(int x, int y)
	{
		// Moves the sprite and colors its tile but leaves currentX and currentY unchanged.
		Vector3 pos = transform.position;

		//do conversions
		if(BoardController.stageWidth % 2 == 0)
		{
			// Integer division runs before the float math: width 8 gives -4 + 0.5 + x, so columns
			// 0 to 7 map to -3.5 to 3.5; width 7 gives -3 + x, so columns 0 to 6 map to -3 to 3.
			pos.x = BoardController.stageWidth/2 * -1 + 0.5f + x;
		}
		else
		{
			pos.x = BoardController.stageWidth/2 * -1 + x;
		}
		
		if(BoardController.stageHeight % 2 == 0)
		{
			pos.y = BoardController.stageHeight/2 * -1 + 0.5f + y + yOffset;
		}
		else
		{
			pos.y = BoardController.stageHeight/2 * -1 + y + yOffset;
		}

		// Depth follows the row, so z changes with y by the same amount.
		pos.z = pos.y + zOffset;
		
		this.transform.position = pos;

		colorFloor();
	}

	void setMoveCooldown()
	{
		// Each owned tile changes the cooldown by cdMult minus one board cell fraction; on an 8 by
		// 8 board, each tile subtracts 1/64 and adds cdMult. Both fields get the same value, so
		// the bar starts from empty.
		moveCooldown = defaultCD - BoardController.countTile(GameCons.OBJECT_TWO)*((1f/(BoardController.stageWidth*BoardController.stageHeight))-GameCons.cdMult);
		moveInitialCD = defaultCD - BoardController.countTile(GameCons.OBJECT_TWO)*((1f/(BoardController.stageWidth*BoardController.stageHeight))-GameCons.cdMult);
	}

	//for cooldown bar
	int findCooldownRatio(float currentCD, float initialCD)
	{
		// Fraction of the cooldown already elapsed: an initial 0.25 and a current 0.1 give 0.6,
		// and the cast truncates, so 60 is returned.
		float ratio = (1 - (currentCD/initialCD));

		// An expired cooldown returns 100 before the ratio is used.
		if(currentCD <= 0)
		{
			return 100;
		}
		
		return (int)(100*ratio);
	}

	//for player
	//colors floor, changes tile
	void colorFloor()
	{
		// A 0.2-unit downward ray on the floor layer finds the tile under the sprite; the board
		// write uses currentX and currentY, so they must already name that cell.
		RaycastHit2D hit = Physics2D.Raycast(transform.position, new Vector2(0,-0.2f), 0.2f, GameCons.floorLayerMask);
		if(hit.collider != null && hit.collider.gameObject.tag == "Tile")
		{
			if(!holdingTrophy)
			{
				hit.collider.gameObject.SendMessage("colorFloor", color);
				// OBJECT_TWO marks a tile owned by player two in the board array, and countTile
				// counts these tiles. While the carrot is held, the tile is reset to OBJECT_ZERO
				// instead, so carrying it clears tiles.
				BoardController.board[currentX, currentY] = GameCons.OBJECT_TWO;
			}
			else if(holdingTrophy)
			{
				hit.collider.gameObject.SendMessage("colorFloor", "default");
				BoardController.board[currentX, currentY] = GameCons.OBJECT_ZERO;
			}
		}
	}

	//respawns both players if on the other player's tile
	void findPlayer()
	{
		// Landing on player one's cell respawns both pieces, this one directly and the other by
		// message.
		RaycastHit2D hit = Physics2D.Raycast(transform.position, new Vector2(0,-0.2f), 0.2f, GameCons.playerOneLayerMask);
		if(hit.collider != null)
		{
			if(hit.collider.gameObject.tag == "PlayerOne")
			{
				respawn();
				hit.collider.gameObject.SendMessage("respawn");
			}
		}
	}

	void findLaser()
	{
		// Adds one laser charge and tells the pickup to remove itself.
		RaycastHit2D hit = Physics2D.Raycast(transform.position, new Vector2(0,-0.2f), 0.2f, GameCons.itemLayerMask);
		if(hit.collider != null)
		{
			if(hit.collider.gameObject.tag == "Laser")
			{
				numLaser++;
				laserText.guiText.text = numLaser.ToString();
				hit.collider.gameObject.SendMessage("destroy");
			}
		}
	}

	void findBomb()
	{
		RaycastHit2D hit = Physics2D.Raycast(transform.position, new Vector2(0,-0.2f), 0.2f, GameCons.itemLayerMask);
		if(hit.collider != null)
		{
			// Any Bomb-tagged object triggers this, including one this player dropped.
			if(hit.collider.gameObject.tag == "Bomb")
			{
				Instantiate(explosion, new Vector3(this.transform.position[0],this.transform.position[1],this.transform.position[2] + GameCons.bombZOffset), Quaternion.identity);
				respawn();
				Destroy(hit.collider.gameObject);
				CameraController.startShake(GameCons.shakeTime, 0.5f);
				BoardController.statDeathBombTwo++;
				Instantiate(bombSound, GameCons.camPos, Quaternion.identity);
			}
		}
	}

	//checks if on a trophy and holds it
	void findTrophy()
	{
		RaycastHit2D hit = Physics2D.Raycast(transform.position, new Vector2(0,-0.2f), 0.2f, GameCons.itemLayerMask);
		if(hit.collider != null)
		{
			if(hit.collider.gameObject.tag == "Trophy")
			{
				// Carrying starts the win timer from zero and switches the animator to its
				// carrying state.
				carrotPickupSound.Play();
				holdingTrophy = true;
				trophyTimer = 0;
				anim.SetBool("holdingTrophy", holdingTrophy);
				Destroy(hit.collider.gameObject);
				BoardController.statCarrotsTwo++;
			}
		}
	}

	void addBomb()
	{
		// No cap; the count only drops in dropBomb.
		numBomb++;
		bombText.guiText.text = numBomb.ToString();
	}

	//creates a bomb gameobject
	void dropBomb()
	{
		numBomb--;
		bombText.guiText.text = numBomb.ToString();
		// The bomb is placed bombYOffset below the player, with bombZOffset added to its depth.
		Instantiate(bomb, new Vector3(this.transform.position[0],this.transform.position[1]-GameCons.bombYOffset,this.transform.position[2] + GameCons.bombZOffset), Quaternion.identity);
		onBomb = true;

		// This ray has no layer mask or distance, so it can hit colliders on any default raycast
		// layer below; only a Tile hit is marked with setBomb.
		RaycastHit2D hit = Physics2D.Raycast(transform.position, new Vector2(0,-0.2f));
		if(hit.collider != null)
		{
			if(hit.collider.gameObject.tag == "Tile")
			{
				hit.collider.gameObject.SendMessage("setBomb", true);
			}
		}
	}

	//goes back to spawning point and stops player movement for a bit
	void respawn()
	{
		BoardController.statDeathsTwo++;
		action = false;
		// Parks the sprite far outside the board until spawn asks the board controller to place it
		// again.
		transform.position = new Vector3(2000,2000,2000);

		if(holdingTrophy)
		{
			// currentX and currentY still hold the last cell, so a carried trophy returns to where
			// the player died.
			Vector3 pos = BoardController.getWorldCoor(currentX, currentY);
			pos.z = pos.y + GameCons.trophyZOffset;
			boardController.SendMessage("respawnTrophy", pos);
		}

		holdingTrophy = false;
		anim.SetBool("holdingTrophy", holdingTrophy);

		// Destroys the last arrow spawned if it still exists, whether it was being aimed or
		// already fired.
		if(arrowClone != null)
		{
			Destroy(arrowClone);
		}

		// An arrow being aimed is cancelled, and its cooldown restarts as if it had been fired.
		if(shooting == 1)
		{
			shooting = 0;
			Invoke("canShoot", GameCons.arrowCooldown);
		}

		spawning = true;

		//longer respawn timer with more colored tiles

		float delayTime;
		// The delay grows with the number of owned tiles and is clamped to 0.15 to 3 seconds, so a
		// player with no tiles waits 0.15 seconds.
		delayTime = GameCons.playerRespawnTimer * BoardController.countTile(GameCons.OBJECT_TWO);

		if(delayTime < 0.15)
		{
			delayTime = 0.15f;
		}
		else if(delayTime > 3)
		{
			delayTime = 3f;
		}

		Invoke("spawn", delayTime);
	}

	//for returning to spawn point after respawning
	void spawn()
	{
		boardController.SendMessage("respawnPlayer", 2);

		// Actions stay locked for playerRespawnMoveTimer more seconds after the piece reappears.
		Invoke("allowAction", GameCons.playerRespawnMoveTimer);
		spawning = false;
	}

	//allows player to move again
	void allowAction()
	{
		action = true;
	}

	void allowMoving()
	{
		finishMoving = true;
	}

	void allowLaser()
	{
		laserShot = true;
	}

	//for animation

	void moveHorizontalPos()
	{
		transform.position = new Vector3(this.transform.position[0]+0.2f,this.transform.position[1],this.transform.position[2]);
	}

	void moveHorizontalNeg()
	{
		transform.position = new Vector3(this.transform.position[0]-0.2f,this.transform.position[1],this.transform.position[2]);
	}

	void moveVerticalPos()
	{
		transform.position = new Vector3(this.transform.position[0],this.transform.position[1]+0.2f,this.transform.position[2]+0.2f);
	}

	void moveVerticalNeg()
	{
		transform.position = new Vector3(this.transform.position[0],this.transform.position[1]-0.2f,this.transform.position[2]-0.2f);
	}

	void moveUpSmall()
	{
		transform.position = new Vector3(this.transform.position[0],this.transform.position[1]+0.1f,this.transform.position[2]+0.1f);
	}

	void moveUpKindaSmall()
	{
		transform.position = new Vector3(this.transform.position[0],this.transform.position[1]+0.15f,this.transform.position[2]+0.15f);
	}

	void moveUpVerySmall()
	{
		transform.position = new Vector3(this.transform.position[0],this.transform.position[1]+0.05f,this.transform.position[2]+0.05f);
	}

	void moveUpBig()
	{
		transform.position = new Vector3(this.transform.position[0],this.transform.position[1]+0.3f,this.transform.position[2]+0.3f);
	}

	void moveUpVeryBig()
	{
		transform.position = new Vector3(this.transform.position[0],this.transform.position[1]+0.4f,this.transform.position[2]+0.4f);
	}

	void moveDownSmall()
	{
		transform.position = new Vector3(this.transform.position[0],this.transform.position[1]-0.1f,this.transform.position[2]-0.1f);
	}

	void moveDownKindaSmall()
	{
		transform.position = new Vector3(this.transform.position[0],this.transform.position[1]-0.15f,this.transform.position[2]-0.15f);
	}

	void moveDownVerySmall()
	{
		transform.position = new Vector3(this.transform.position[0],this.transform.position[1]-0.05f,this.transform.position[2]-0.05f);
	}

	void moveDownBig()
	{
		transform.position = new Vector3(this.transform.position[0],this.transform.position[1]-0.3f,this.transform.position[2]-0.3f);
	}

	void moveDownVeryBig()
	{
		transform.position = new Vector3(this.transform.position[0],this.transform.position[1]-0.4f,this.transform.position[2]-0.4f);
	}

	void moveRight()
	{
		// Five 0.2 steps move the piece one full cell over 0.1 seconds, while the up 0.1 and 0.05
		// and down 0.05 and 0.1 calls make a bob that nets zero.
		finishMoving = false;

		Invoke("moveHorizontalPos",0.02f);
		Invoke("moveHorizontalPos",0.04f);
		Invoke("moveHorizontalPos",0.06f);
		Invoke("moveHorizontalPos",0.08f);
		Invoke("moveHorizontalPos",0.1f);

		Invoke("moveUpSmall",0.02f);
		Invoke("moveUpVerySmall",0.04f);
		Invoke("moveDownVerySmall",0.08f);
		Invoke("moveDownSmall",0.1f);

		Invoke("allowMoving", 0.1f);
	}

	void moveLeft()
	{
		finishMoving = false;
		
		Invoke("moveHorizontalNeg",0.02f);
		Invoke("moveHorizontalNeg",0.04f);
		Invoke("moveHorizontalNeg",0.06f);
		Invoke("moveHorizontalNeg",0.08f);
		Invoke("moveHorizontalNeg",0.1f);
		
		Invoke("moveUpSmall",0.02f);
		Invoke("moveUpVerySmall",0.04f);
		Invoke("moveDownVerySmall",0.08f);
		Invoke("moveDownSmall",0.1f);

		Invoke("allowMoving", 0.1f);
	}

	void moveUp()
	{
		finishMoving = false;

		// These steps add up to 1.0 cell in y and z: 0.4 + 0.3 + 0.05 + 0.1 + 0.15.
		Invoke("moveUpVeryBig",0.02f);
		Invoke("moveUpBig",0.04f);
		Invoke("moveUpVerySmall",0.06f);
		Invoke("moveUpSmall",0.08f);
		Invoke("moveUpKindaSmall",0.1f);

		Invoke("allowMoving", 0.1f);
	}

	void moveDown()
	{
		finishMoving = false;

		// These steps add up to 1.0 cell down in y and z: 0.15 + 0.1 + 0.05 + 0.3 + 0.4.
		Invoke("moveDownKindaSmall",0.02f);
		Invoke("moveDownSmall",0.04f);
		Invoke("moveDownVerySmall",0.06f);
		Invoke("moveDownBig",0.08f);
		Invoke("moveDownVeryBig",0.1f);

		Invoke("allowMoving", 0.1f);
	}

	//for shooting
	void canShoot()
	{
		arrowCooldown = true;
	}
}
