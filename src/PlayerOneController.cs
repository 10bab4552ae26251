/*
 * Drives player one on a tile grid: it reads keyboard and joystick input each frame, moves the
 * sprite one tile per step through a chain of timed Invoke calls, and claims the tile it lands on
 * by painting it and writing to the shared BoardController.board grid. Its actions are gated by
 * flags: action blocks input while aiming and after a respawn, finishMoving blocks input while a
 * step animation runs, and moveCooldown paces steps, shortening as the player owns more tiles.
 * When a step finishes, Update checks the landing tile for the other player, a bomb, a laser
 * pickup and the trophy, which can trigger a respawn, a pickup or the trophy countdown toward a
 * win. Bombs, arrows and lasers are spawned from objects loaded in Start, each with its own count
 * or timed re-enable. Grid position and several status flags are static, so other classes read
 * them directly.
 */
using UnityEngine;

/*
This class controls the action of the first player
It contains methods that draw the floor with the player color
It also contains methods with the actions of the player - move, respawn, bomb
*/
public class PlayerOneController : PlayerController {

	/// <summary>
	/// Copied from GameCons when the component is created; yOffset shifts the sprite vertically
	/// from its tile centre in setCoor and is subtracted again when placing lasers, and zOffset is
	/// added to the sprite's y to get its z.
	/// </summary>
	private float yOffset = GameCons.playerYOffset;
	private float zOffset = GameCons.playerZOffset;
    public GameObject cooldownBar;
    public GameObject boardController; 
    public GameObject bombText;
    public GameObject laserText;
    /// <summary>
    /// Tracks which way the sprite's x scale points; it starts true to match the starting direction
    /// 3 (left), and FlipSprite keeps the two in step whenever a horizontal key is pressed.
    /// </summary>
    private bool facingLeft;
	public string color; //player color
	private float moveCooldown; //cooldown from last action
    private float moveInitialCD; //initial cooldown from last action. used for cooldown bar
    private bool moved; //whether or not the player has moved since last frame
    private int numBomb; //number of bombs the player has
    private int numLaser; //number of lasers the player has
    private Animator anim; //player animator
    /// <summary>
    /// Static, so shared by every instance of this class and readable elsewhere; dropBomb sets it
    /// and Start clears it.
    /// </summary>
    public static bool onBomb; //whether or not the player is on the bomb (if they ever get on, they can't drop until they move off)
    /// <summary>
    /// False while an arrow is being aimed and from a respawn until allowAction runs; it blocks
    /// steps, bombs, new arrows and lasers.
    /// </summary>
    private bool action; //whether or not the player can do anything (move, bomb)
    public static bool spawning; //whether or not the player is respawning
    /// <summary>
    /// Static; while true, colorFloor resets tiles instead of claiming them, and bombs, arrows,
    /// lasers and laser pickups are refused.
    /// </summary>
    public static bool holdingTrophy; //whether or not the player is holding a trophy
    private int direction; //direction the player is facing (0 is up 1 is right 2 is down 3 is left)
    /// <summary>
    /// 0 when idle and 1 while an arrow is being aimed; Update raises it on key press and lowers it
    /// on release, and respawn resets it to 0.
    /// </summary>
    private int shooting; //player arrow state
    /// <summary>
    /// Degrees counterclockwise from the positive x axis, matching the rotations applied at spawn:
    /// 0 right, 90 up, 180 left, 270 down.
    /// </summary>
    private float arrowAngle; //angle of the arrow
    /// <summary>
    /// Holds the arrow being aimed or the last one spawned; respawn destroys it if it still exists.
    /// </summary>
    private GameObject arrowClone; //template of the arrow/arrows the player shoots
    private GameObject laserClone; //template of the laser/lasers the player shoots
    /// <summary>
    /// These prefabs and sound objects are loaded in Start and cloned with Instantiate each time
    /// they are used.
    /// </summary>
    private Object bomb; //bomb prefab
    private Object explosion; //explosion prefab
    private Object arrow; //arrow prefab
    private Object laser; //laser prefab
    private Object bombSound; //bomb sound
    private Object laserSound; //laser shoot
    private bool finishMoving; //if the player has finished moving since the last frame
    private bool cooldownSet; //if the cooldown has been set
    private float trophyTimer; //the current amount of time the player has been holding the trophy
    private bool arrowCooldown; //whether or not the player can shoot players with an arrow
    private bool ready; //if the player is ready
    private bool laserShot; //if the player can shoot a laser
    /// <summary>
    /// Static grid coordinates of player one, changed as soon as a step starts rather than when the
    /// sprite arrives; the board writes and the bot position are read from them.
    /// </summary>
    public static int currentX; //current x coordinate on the board
    public static int currentY; //current y coordinate on the board
    public AudioSource carrotPickupSound; //carrot pickup sound

    /// <summary>
    /// Reset at the top of every Update and set by the first input pass, so the second pass can
    /// skip a key that has already stepped the player this frame.
    /// </summary>
    private bool movedRight;
    private bool movedLeft;
    private bool movedUp;
    private bool movedDown;

    /// <summary>
    /// Base seconds between steps, set in Start from the speed option; setMoveCooldown subtracts
    /// from it as territory grows.
    /// </summary>
    private float defaultCD; //variable for a local version of cooldown, for player speed

    /// <summary>
    /// When set, the player's grid cell is pushed to PlayerTwoBotController.playerPos after every
    /// finished step, placement and respawn.
    /// </summary>
    public bool botEnabled;
	
	void Start () {

        // A speed option of 0 falls back to 0.1 seconds, which also keeps the division below from
        // dividing by zero; a speed of 4 gives 1 / 4 = 0.25 seconds.
        if (GameCons.optionSpeed == 0)
        {
            defaultCD = 0.1f;
        }
        else
        {
            defaultCD = 1f / GameCons.optionSpeed;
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
        trophyTimer = 0;
        arrowCooldown = false;
        ready = false;
        // laserShot starts true so the first laser needs no wait, while arrowCooldown starts false
        // and only canShoot turns it on.
        laserShot = true;

        // The first arrow becomes available only after GameCons.arrowCooldown seconds; with the
        // arrow option off, canShoot is never scheduled here, and since every later scheduling
        // needs an arrow to have been aimed first, arrows stay disabled.
        if (GameCons.optionArrow == true)
        {
            Invoke("canShoot", GameCons.arrowCooldown); 
        }
		anim = GetComponent<Animator> ();
        // A first delay of 0 grants one bomb immediately, then one more every bombCooldown
        // seconds; with the option off numBomb stays 0 and no bomb can be dropped.
        if (GameCons.optionBomb == true)
        {
            InvokeRepeating("addBomb", 0f, GameCons.bombCooldown);
        }
        bomb = Resources.Load("Prefabs/Bomb");
        explosion = Resources.Load("Prefabs/Explosion");
        arrow = Resources.Load("Prefabs/Arrow");
        laser = Resources.Load("Prefabs/Laser");
        bombSound = Resources.Load("Prefabs/SoundBomb");
       laserSound = Resources.Load("Prefabs/SoundLaser");
    }

    //update function
    void Update () {
        // Cleared every frame before any input is read, so the second movement pass only sees
        // steps taken in this frame.
        movedRight = false;
        movedLeft = false;
        movedUp = false;
        movedDown = false;

        // Once the game is over nothing below runs, so input, the move cooldown, the trophy timer
        // and the cooldown bar stop updating.
        if (!BoardController.gameOver)
        {
            // Counts down every frame, including mid-step; it can go below zero, and any value at
            // or below zero allows a step.
            moveCooldown = moveCooldown - Time.deltaTime; //lower the cooldown

            //set the ready animation
            if (action == true && moveCooldown <= 0f && ready == false)
            {
                anim.SetBool("Ready", true);
                ready = true;
            }
            else if (ready == true)
            {
                if (action == false || moveCooldown > 0f)
                {
                    anim.SetBool("Ready", false);
                    ready = false;
                }
            }

            //once the player done moving, color the floor and mark the board
            if (moved == true && finishMoving == true)
            {
                BoardController.statMovesOne++;
                // The tile is claimed before the hazard checks, so a collision or bomb found next
                // still leaves the claim in place.
                colorFloor();
                moved = false;
                cooldownSet = false;
                // findPlayer runs first; if it triggers respawn, the sprite is moved far off the
                // board, so the later casts from its position find nothing.
                findPlayer();
                findBomb();
                // Laser pickups are left lying on the board while the trophy is held.
                if (holdingTrophy == false)
                {
                    findLaser();
                }
                findTrophy();

                if (botEnabled)
                {
                    PlayerTwoBotController.playerPos = new Vector2(currentX, currentY);
                }
            }

            //set the cooldown for the player to move
            if (moved == true && cooldownSet == false)
            {
                cooldownSet = true;
                setMoveCooldown();
            }

            //player movement
            if (action == true && finishMoving == true)
            {
                //move right
                if (Input.GetKeyDown(KeyCode.Joystick1Button1) || Input.GetKeyDown(KeyCode.D))
                {
                    // A horizontal key turns the sprite even when the step itself is refused, and
                    // direction is updated either way, so arrows and lasers aim where the player
                    // last pressed.
                    if (facingLeft == true)
                    {
                        FlipSprite();
                    }
                    // A step needs the previous step finished, the cooldown expired, the target
                    // inside the board and BoardController.canMove to accept the cell; currentX
                    // changes at once, so the grid position leads the animation by 0.1 seconds.
                    if (finishMoving == true && moveCooldown <= 0f && currentX + 1 < BoardController.stageWidth && BoardController.canMove(currentX + 1, currentY) == true)
                    {
                        movedRight = true;
                        moveRight();
                        currentX++;
                        moved = true;
                    }
                    // If several keys arrive in one frame, only the first in the order right,
                    // left, up, down can step, because its move clears finishMoving, but each
                    // later key still overwrites direction, so down decides the facing.
                    direction = 1;
                }
                //move left
                if (Input.GetKeyDown(KeyCode.Joystick1Button2) || Input.GetKeyDown(KeyCode.A))
                {
                    if (facingLeft == false)
                    {
                        FlipSprite();
                    }
                    if (finishMoving == true && moveCooldown <= 0f && currentX - 1 >= 0 && BoardController.canMove(currentX - 1, currentY) == true)
                    {
                        movedLeft = true;
                        moveLeft();
                        currentX--;
                        moved = true;
                    }
                    direction = 3;
                }
                //move up
                if (Input.GetKeyDown(KeyCode.Joystick1Button3) || Input.GetKeyDown(KeyCode.W))
                {
                    // Up and down never flip the sprite; only the horizontal keys change its x
                    // scale.
                    if (finishMoving == true && moveCooldown <= 0f && currentY + 1 < BoardController.stageHeight && BoardController.canMove(currentX, currentY + 1) == true)
                    {
                        movedUp = true;
                        moveUp();
                        currentY++;
                        moved = true;
                    }
                    direction = 0;
                }
                //move down
                if (Input.GetKeyDown(KeyCode.Joystick1Button0) || Input.GetKeyDown(KeyCode.S))
                {
                    if (finishMoving == true && moveCooldown <= 0f && currentY - 1 >= 0 && BoardController.canMove(currentX, currentY - 1) == true)
                    {
                        movedDown = true;
                        moveDown();
                        currentY--;
                        moved = true;
                    }
                    direction = 2;
                }

                //for using two button types at the same time for movement
                if (Input.GetKeyDown(KeyCode.Joystick1Button1) || Input.GetKeyDown(KeyCode.D))
                {
                    // This second pass repeats the four checks, skipping a key whose first pass
                    // already stepped; because any step this frame has cleared finishMoving, it
                    // cannot add another step, though it can still flip the sprite and set
                    // direction again.
                    if (movedRight == false)
                    {
                        if (facingLeft == true)
                        {
                            FlipSprite();
                        }
                        if (finishMoving == true && moveCooldown <= 0f && currentX + 1 < BoardController.stageWidth && BoardController.canMove(currentX + 1, currentY) == true)
                        {
                            moveRight();
                            currentX++;
                            moved = true;
                        }
                        direction = 1;
                    }
                }
                //move left
                if (Input.GetKeyDown(KeyCode.Joystick1Button2) || Input.GetKeyDown(KeyCode.A))
                {
                    if (movedLeft == false)
                    {
                        if (facingLeft == false)
                        {
                            FlipSprite();
                        }
                        if (finishMoving == true && moveCooldown <= 0f && currentX - 1 >= 0 && BoardController.canMove(currentX - 1, currentY) == true)
                        {
                            moveLeft();
                            currentX--;
                            moved = true;
                        }
                        direction = 3;
                    }
                }
                //move up
                if (Input.GetKeyDown(KeyCode.Joystick1Button3) || Input.GetKeyDown(KeyCode.W))
                {
                    if (movedUp == false)
                    {
                        if (finishMoving == true && moveCooldown <= 0f && currentY + 1 < BoardController.stageHeight && BoardController.canMove(currentX, currentY + 1) == true)
                        {
                            moveUp();
                            currentY++;
                            moved = true;
                        }
                        direction = 0;
                    }
                }
                //move down
                if (Input.GetKeyDown(KeyCode.Joystick1Button0) || Input.GetKeyDown(KeyCode.S))
                {
                    if (movedDown == false)
                    {
                        if (finishMoving == true && moveCooldown <= 0f && currentY - 1 >= 0 && BoardController.canMove(currentX, currentY - 1) == true)
                        {
                            moveDown();
                            currentY--;
                            moved = true;
                        }
                        direction = 2;
                    }
                }

            }

            //bomb placing
            if (Input.GetKeyDown(KeyCode.Joystick1Button5) || Input.GetKeyDown(KeyCode.C))
            {
                // Bombs need a free hand, a finished step and at least one in stock; the cast
                // below looks for an item under the player, and only an existing bomb there blocks
                // the drop, while any other item does not.
                if (action == true && holdingTrophy == false && finishMoving == true && numBomb > 0)
                {
                    // A short downward cast from the player's position limited to
                    // GameCons.itemLayerMask; the same pattern, with other masks, is used for
                    // tiles, the other player and pickups.
                    RaycastHit2D hit = Physics2D.Raycast(transform.position, new Vector2(0, -0.2f), 0.2f, GameCons.itemLayerMask);
                    if (hit.collider != null)
                    {
                        if (hit.collider.gameObject.tag != "Bomb")
                        {
                            dropBomb();
                            BoardController.statBombsOne++;
                        }
                    }
                    else
                    {
                        dropBomb();
                        BoardController.statBombsOne++;
                    }
                }
            }

            //arrow shooting
            if (Input.GetKeyDown(KeyCode.Joystick1Button4) || Input.GetKeyDown(KeyCode.E))
            {
                // Pressing the arrow key starts aiming: action goes false, which freezes steps,
                // bombs and lasers until release, and the arrow is spawned at the player and
                // turned to the current direction.
                if (action == true && holdingTrophy == false && finishMoving == true && arrowCooldown == true && shooting == 0)
                {
                    action = false;
                    shooting++;
                    // Spawn rotations match arrowAngle so the later relative Rotate calls stay
                    // consistent: up 90, right 0 with the prefab unturned, down -90 recorded as
                    // 270, and left 180.
                    if (direction == 0)
                    {
                        arrowClone = Instantiate(arrow, new Vector3(transform.position[0], transform.position[1] + GameCons.arrowYOffset, transform.position[2] + GameCons.arrowZ), Quaternion.identity) as GameObject;
                        arrowClone.transform.Rotate(new Vector3(0, 0, 90));
                        arrowAngle = 90;
                    }
                    else if (direction == 1)
                    {
                        arrowClone = Instantiate(arrow, new Vector3(transform.position[0], transform.position[1] + GameCons.arrowYOffset, transform.position[2] + GameCons.arrowZ), Quaternion.identity) as GameObject;
                        arrowAngle = 0;
                    }
                    else if (direction == 2)
                    {
                        arrowClone = Instantiate(arrow, new Vector3(transform.position[0], transform.position[1] + GameCons.arrowYOffset, transform.position[2] + GameCons.arrowZ), Quaternion.identity) as GameObject;
                        arrowClone.transform.Rotate(new Vector3(0, 0, -90));
                        arrowAngle = 270;
                    }
                    else if (direction == 3)
                    {
                        arrowClone = Instantiate(arrow, new Vector3(transform.position[0], transform.position[1] + GameCons.arrowYOffset, transform.position[2] + GameCons.arrowZ), Quaternion.identity) as GameObject;
                        arrowClone.transform.Rotate(new Vector3(0, 0, 180));
                        arrowAngle = 180;
                    }
                }
            }

            //direction controls for arrow
            if (Input.GetKey(KeyCode.Joystick1Button4) || Input.GetKey(KeyCode.E))
            {
                // While the key is held, the analog axes re-aim the arrow; with no axis input the
                // previous angle is kept.
                if (shooting == 1 && holdingTrophy == false && finishMoving == true && arrowCooldown == true)
                {
                    float hor = Input.GetAxis("Horizontal");
                    float ver = Input.GetAxis("Vertical");
                    if (hor != 0 || ver != 0)
                    {
                        float newAngle = arrowAngle;
                        if (hor == 0)
                        {
                            if (ver > 0)
                            {
                                newAngle = 90;
                            }
                            else if (ver < 0)
                            {
                                newAngle = 270;
                            }
                        }
                        else
                        {
                            // Atan only covers -90 to 90 degrees, so a stick pointing left adds
                            // 180: hor -1 and ver 1 give atan(-1) = -45, plus 180 = 135, up and to
                            // the left. Right and downward comes out negative, such as -45, which
                            // turns the arrow the same as 315.
                            newAngle = Mathf.Atan(ver / hor) * Mathf.Rad2Deg;
                            if (hor < 0)
                            {
                                newAngle = newAngle + 180;
                            }
                        }

                        // Rotate is relative, so only the difference from the stored angle is
                        // applied; going from 90 to 135 turns the arrow by 45 degrees.
                        arrowClone.transform.Rotate(new Vector3(0, 0, newAngle - arrowAngle));
                        arrowAngle = newAngle;
                    }
                }
            }
            //shooting the arrow
            if (Input.GetKeyUp(KeyCode.Joystick1Button4) || Input.GetKeyUp(KeyCode.E))
            {
                // Release only fires if aiming started; the arrow gets the final angle through
                // SendMessage, movement is handed back, and canShoot is scheduled to re-arm arrows
                // after arrowCooldown seconds.
                if (shooting == 1 && holdingTrophy == false && finishMoving == true && arrowCooldown == true)
                {
                    arrowCooldown = false;
                    if (arrowClone != null)
                        arrowClone.SendMessage("shoot", arrowAngle);
                    action = true;
                    shooting--;
                    Invoke("canShoot", GameCons.arrowCooldown);
                    BoardController.statArrowsOne++;
                }

            }

            //laser shooting
            if (Input.GetKeyDown(KeyCode.Joystick1Button8) || Input.GetKeyDown(KeyCode.F))
            {
                // A laser fires only in the facing direction and only if the neighbouring cell
                // exists and canMove accepts it; when that check fails nothing is spent, and after
                // a shot laserShot blocks another until allowLaser runs GameCons.laserTimer
                // seconds later.
                if (action == true && numLaser > 0 && holdingTrophy == false && finishMoving == true)
                {
                    if (direction == 0 && currentY < BoardController.stageHeight - 1 && laserShot == true && BoardController.canMove(currentX, currentY + 1))
                    {
                        laserShot = false;
                        // Vertical lasers are shifted by laserPosOffset along y and horizontal
                        // ones along x; yOffset is subtracted in all four, undoing the shift
                        // setCoor adds, so the beam starts at tile height rather than sprite
                        // height.
                        laserClone = Instantiate(laser, new Vector3(transform.position[0], transform.position[1] + GameCons.laserPosOffset - yOffset, GameCons.laserZ), Quaternion.identity) as GameObject;
                        laserClone.transform.Rotate(new Vector3(0, 0, 90));
                        // setDirection tells the laser which of the directions 0 to 3 it travels,
                        // and the rigidbody velocity moves it; the sound object is spawned at the
                        // camera position.
                        laserClone.gameObject.SendMessage("setDirection", 0);
                        laserClone.rigidbody2D.velocity = new Vector3(0, GameCons.laserVelocity, 0);
                        numLaser--;
                        laserText.guiText.text = numLaser.ToString();
                        BoardController.statLasersOne++;
                        Instantiate(laserSound, GameCons.camPos, Quaternion.identity);
                        Invoke("allowLaser", GameCons.laserTimer);
                    }
                    else if (direction == 1 && currentX < BoardController.stageWidth - 1 && laserShot == true && BoardController.canMove(currentX + 1, currentY))
                    {
                        laserShot = false;
                        laserClone = Instantiate(laser, new Vector3(transform.position[0] + GameCons.laserPosOffset, transform.position[1] - yOffset, GameCons.laserZ), Quaternion.identity) as GameObject;
                        laserClone.gameObject.SendMessage("setDirection", 1);
                        laserClone.rigidbody2D.velocity = new Vector3(GameCons.laserVelocity, 0, 0);
                        numLaser--;
                        laserText.guiText.text = numLaser.ToString();
                        BoardController.statLasersOne++;
                        Instantiate(laserSound, GameCons.camPos, Quaternion.identity);
                        Invoke("allowLaser", GameCons.laserTimer);
                    }
                    else if (direction == 2 && currentY > 0 && laserShot == true && BoardController.canMove(currentX, currentY - 1))
                    {
                        laserShot = false;
                        laserClone = Instantiate(laser, new Vector3(transform.position[0], transform.position[1] - GameCons.laserPosOffset - yOffset, GameCons.laserZ), Quaternion.identity) as GameObject;
                        laserClone.transform.Rotate(new Vector3(0, 0, -90));
                        laserClone.gameObject.SendMessage("setDirection", 2);
                        laserClone.rigidbody2D.velocity = new Vector3(0, -1 * GameCons.laserVelocity, 0);
                        numLaser--;
                        laserText.guiText.text = numLaser.ToString();
                        BoardController.statLasersOne++;
                        Instantiate(laserSound, GameCons.camPos, Quaternion.identity);
                        Invoke("allowLaser", GameCons.laserTimer);
                    }
                    else if (direction == 3 && currentX > 0 && laserShot == true && BoardController.canMove(currentX - 1, currentY))
                    {
                        laserShot = false;
                        laserClone = Instantiate(laser, new Vector3(transform.position[0] - GameCons.laserPosOffset, transform.position[1] - yOffset, GameCons.laserZ), Quaternion.identity) as GameObject;
                        laserClone.transform.Rotate(new Vector3(0, 0, 180));
                        laserClone.gameObject.SendMessage("setDirection", 3);
                        laserClone.rigidbody2D.velocity = new Vector3(-1 * GameCons.laserVelocity, 0, 0);
                        numLaser--;
                        laserText.guiText.text = numLaser.ToString();
                        BoardController.statLasersOne++;
                        Instantiate(laserSound, GameCons.camPos, Quaternion.identity);
                        Invoke("allowLaser", GameCons.laserTimer);
                    }
                }
            }

            //held trophy timer
            if (trophyTimer >= GameCons.trophyTimer)
            {
                // Checked before the timer grows, so the win fires on the frame after the
                // threshold is passed, and the message is sent on every frame the timer stays at
                // or above it while the game is not over.
                boardController.SendMessage("win", 1);
            }
            if (holdingTrophy == true)
            {
                // Respawn stops this count by clearing holdingTrophy but does not reset it;
                // findTrophy sets it back to zero on the next pickup.
                trophyTimer = trophyTimer + Time.deltaTime;
            }
            
            //setting the cooldown bar
            cooldownBar.SendMessage("setCDBar", findCooldownRatio(moveCooldown, moveInitialCD));
            

        }

    }
		
	//flip the direction of the player
    private void FlipSprite()
    {
        // Negating the x scale mirrors the sprite and anything parented to it; facingLeft records
        // which way it now points.
        facingLeft = !facingLeft;
        Vector3 flip = transform.localScale;
        flip.x *= -1;
        transform.localScale = flip;
    }
	
	//set the x position of the start
	public void setStartCoorX(int x){
		// Only stores the column; setStartCoorY places the sprite, so the x coordinate must be set
		// before the y coordinate.
		currentX = x;
		
	}
    //set the y position of the start
    public void setStartCoorY(int y)
    {
        currentY = y;

        setCoor(currentX, currentY);
    }

    //findCoor but for the player object
    public void setCoor(int x, int y)
    {
        Vector3 trans = transform.position;
        // Converts grid cells to world units with the board centred on the origin: an even width
        // of 10 gives -5 + 0.5 + x, so columns 0 to 9 land at -4.5 to 4.5; an integer odd width of
        // 9 gives 9 / 2 = 4, so columns 0 to 8 land at -4 to 4.
        if (BoardController.stageWidth % 2 == 0)
        {
            trans.x = ((BoardController.stageWidth / 2) * -1) + 0.5f + x;
        }
        else
        {
            trans.x = ((BoardController.stageWidth / 2) * -1) + x;
        }
        if (BoardController.stageHeight % 2 == 0)
        {
            // Rows follow the same rule, and yOffset then shifts the sprite off the tile centre.
            trans.y = ((BoardController.stageHeight / 2) * -1) + 0.5f + y + yOffset;
        }
        else
        {
            trans.y = ((BoardController.stageHeight / 2) * -1) + y + yOffset;
        }
        // z follows y, so a sprite lower on the board gets a smaller z; the step helpers keep this
        // by moving z along with y.
        trans.z = trans.y + zOffset;

        transform.position = trans;
        // Placing the player also claims or clears the starting tile, the same as finishing a
        // step.
        colorFloor();
        if (botEnabled)
        {
            PlayerTwoBotController.playerPos = new Vector2(currentX, currentY);
        }
    }
    

    //set the cooldown to move again - speeds up when the player captures more tiles
    private void setMoveCooldown()
    {
        // Each owned tile shortens the wait by 1 / (width × height) − GameCons.cdMult seconds:
        // with defaultCD 0.2 on a 10 by 10 board and 30 owned tiles the result is 0.2 − 30 × (0.01
        // − cdMult). moveInitialCD gets the same value so the cooldown bar measures progress
        // against it.
        moveCooldown = defaultCD - (BoardController.countTile(GameCons.OBJECT_ONE) * ((1f / (BoardController.stageWidth * BoardController.stageHeight)) - GameCons.cdMult));
        moveInitialCD = defaultCD - (BoardController.countTile(GameCons.OBJECT_ONE) * ((1f / (BoardController.stageWidth * BoardController.stageHeight)) - GameCons.cdMult));
    }

    //find ratio of current cooldown to initial cooldown, for the cooldown bar
    private int findCooldownRatio(float currentCD, float initialCD)
    {
        // Gives the share of the wait already elapsed as a percentage: 0.05 left of 0.2 is 1 −
        // 0.25 = 0.75, returned as 75, and anything at or below zero returns a full 100.
        float ratio = 1 - (currentCD / initialCD);
        if (currentCD <= 0)
        {
            return 100;
        }
        return (int)(100 * ratio);
    }

    //paint over the floor the player is on
    private void colorFloor()
    {
        // Only a collider tagged Tile on the floor layer is painted.
        RaycastHit2D hitFloor = Physics2D.Raycast(transform.position, new Vector2(0, -0.2f), 0.2f, GameCons.floorLayerMask);
        if (hitFloor.collider != null && hitFloor.collider.gameObject.tag == "Tile")
        {
            // While carrying the trophy the player wipes tiles back to neutral and writes
            // OBJECT_ZERO instead of OBJECT_ONE, so stepping on owned tiles gives them up.
            if (holdingTrophy == false)
            {
                hitFloor.collider.gameObject.SendMessage("colorFloor", color);
                // board is indexed by the grid coordinates, which were already updated when the
                // step began.
                BoardController.board[currentX, currentY] = GameCons.OBJECT_ONE;
            }
            else if (holdingTrophy == true)
            {
                hitFloor.collider.gameObject.SendMessage("colorFloor", "default");
                BoardController.board[currentX, currentY] = GameCons.OBJECT_ZERO;
            }
        }
    }
    //see if the player is on the other player
    private void findPlayer()
    {
        // Landing on player two's tile sends both players to respawn: this one directly, the other
        // through a SendMessage to its respawn method.
        RaycastHit2D hitPlayer = Physics2D.Raycast(transform.position, new Vector2(0, -0.2f), 0.2f, GameCons.playerTwoLayerMask);
        if (hitPlayer.collider != null)
        {
            if (hitPlayer.collider.gameObject.tag == "PlayerTwo")
            {
                respawn();
                hitPlayer.collider.gameObject.SendMessage("respawn");
            }
        }
    }

    //see if the player got a power up
    private void findLaser()
    {
        RaycastHit2D hitLaser = Physics2D.Raycast(transform.position, new Vector2(0, -0.2f), 0.2f, GameCons.itemLayerMask);
        if (hitLaser.collider != null)
        {
            if (hitLaser.collider.gameObject.tag == "Laser")
            {
                // The pickup is counted before the item is told to destroy itself, and the laser
                // count has no upper limit.
                numLaser++;
                laserText.guiText.text = numLaser.ToString();
                hitLaser.collider.gameObject.SendMessage("destroy");
            }
        }
    }

    //see if the player is on a bomb
    private void findBomb()
    {
        RaycastHit2D hitBomb = Physics2D.Raycast(transform.position, new Vector2(0, -0.2f), 0.2f, GameCons.itemLayerMask);
        if (hitBomb.collider != null)
        {
            if (hitBomb.collider.gameObject.tag == "Bomb")
            {
                // The explosion is spawned at the current position before respawn moves the sprite
                // off the board; the death is counted both by respawn and by statDeathBombOne.
                Instantiate(explosion, new Vector3(transform.position[0], transform.position[1], transform.position[2] + GameCons.bombZOffset), Quaternion.identity);
                respawn();
                Destroy(hitBomb.collider.gameObject);
                CameraController.startShake(GameCons.shakeTime, 0.5f);
                BoardController.statDeathBombOne++;
                Instantiate(bombSound, GameCons.camPos, Quaternion.identity);
            }
        }
    }

    //see if the player picks up the trophy
    private void findTrophy()
    {
        RaycastHit2D hitTrophy = Physics2D.Raycast(transform.position, new Vector2(0, -0.2f), 0.2f, GameCons.itemLayerMask);
        if (hitTrophy.collider != null)
        {
            if (hitTrophy.collider.gameObject.tag == "Trophy")
            {
                // Picking up the trophy restarts trophyTimer, switches the animator to its
                // carrying state and removes the pickup from the scene.
                carrotPickupSound.Play();
                holdingTrophy = true;
                trophyTimer = 0;
                anim.SetBool("holdingTrophy", holdingTrophy);
                Destroy(hitTrophy.collider.gameObject);
                BoardController.statCarrotsOne++;
            }
        }
    }

    //adding bomb for player given frequency - used for invoke
    private void addBomb()
    {
        // Called by InvokeRepeating from Start; the count has no upper limit and the on-screen
        // text is refreshed each time.
        numBomb = numBomb + 1;
        bombText.guiText.text = numBomb.ToString();
    }

    //instantiate and drop the bomb
    private void dropBomb()
    {
        // The only caller has already checked numBomb > 0, so the count cannot go below zero here.
        numBomb = numBomb - 1;
        bombText.guiText.text = numBomb.ToString();
        Instantiate(bomb, new Vector3(transform.position[0], transform.position[1] - GameCons.bombYOffset, transform.position[2] + GameCons.bombZOffset), Quaternion.identity);
        onBomb = true;
        // This cast passes no distance or layer mask, so it takes the first collider hit downward
        // under Unity's default settings; only a Tile there is marked as holding a bomb.
        RaycastHit2D hit = Physics2D.Raycast(transform.position, new Vector2(0, -0.2f));
        if(hit.collider != null && hit.collider.gameObject.tag == "Tile")
        {
            hit.collider.gameObject.SendMessage("setBomb", true);
        }
        
    }

    //called when the player respawns
    private void respawn()
    {
        // Counts every death, including those from bombs and collisions.
        BoardController.statDeathsOne++;
        action = false;
        // Parking the sprite far outside the board removes it from play and leaves nothing under
        // it for the downward casts.
        transform.position = new Vector3(1000, 1000, 1000);
        
        //respawn the trophy for the other player if current has it
        if(holdingTrophy == true)
        {
            // A held trophy is dropped on the cell where the player died, turning the grid
            // coordinates into a world position and applying the trophy's own depth offset.
            Vector3 tempPos = BoardController.getWorldCoor(currentX, currentY);
            tempPos.z = tempPos.y + GameCons.trophyZOffset;
            boardController.SendMessage("respawnTrophy", tempPos);
        }
        holdingTrophy = false;
        anim.SetBool("holdingTrophy", holdingTrophy);

        //remove arrow in air
        if (arrowClone != null)
        {
            Destroy(arrowClone);
        }
        //cancel shooting
        if (shooting == 1)
        {
            shooting = 0;
            Invoke("canShoot", GameCons.arrowCooldown);
        }

        spawning = true;
        //wait for a while before spawning back in
        float respawnTime = GameCons.playerRespawnTimer * BoardController.countTile(GameCons.OBJECT_ONE);
        if (respawnTime < 0.15f)
        {
            respawnTime = 0.15f;
        }
        else if (respawnTime > 3f)
        {
            respawnTime = 3f;
        }
        Invoke("spawn", respawnTime);
    }

    //respawn the player
    private void spawn()
    {
        // respawnPlayer is sent with 1 to name player one, and input stays blocked for a further
        // playerRespawnMoveTimer seconds after this.
        boardController.SendMessage("respawnPlayer", 1);
        Invoke("allowAction", GameCons.playerRespawnMoveTimer);
        spawning = false;

        if (botEnabled)
        {
            PlayerTwoBotController.playerPos = new Vector2(currentX, currentY);
        }

    }
    //move functions and flags
    private void allowAction()
    {
        // Ends the input freeze that spawn schedules after a respawn.
        action = true;
    }
    /// <summary>
    /// Ends a step, which lets Update's finish block run the tile checks on the next frame.
    /// </summary>
    private void allowMoving()
    {
        finishMoving = true;
    }
    /// <summary>
    /// Re-arms lasers GameCons.laserTimer seconds after a shot.
    /// </summary>
    private void allowLaser()
    {
        laserShot = true;
    }

    /// <summary>
    /// Each helper nudges the sprite by a fixed amount and is only called through Invoke from the
    /// move methods; the vertical ones move z with y to keep depth tied to height.
    /// </summary>
    private void moveHorizontalPos()
    {
        transform.position = new Vector3(transform.position[0] + 0.2f, transform.position[1], transform.position[2]);
    }
    private void moveHorizontalNeg()
    {
        transform.position = new Vector3(transform.position[0] - 0.2f, transform.position[1], transform.position[2]);
    }
    private void moveVerticalPos()
    {
        transform.position = new Vector3(transform.position[0], transform.position[1] + 0.2f, transform.position[2] + 0.2f);
    }
    private void moveVerticalNeg()
    {
        transform.position = new Vector3(transform.position[0], transform.position[1] - 0.2f, transform.position[2] - 0.2f);
    }

    /// <summary>
    /// Small vertical offsets used by the step animations; each size has an up and a down version.
    /// </summary>
    private void moveUpSmall()
    {
        transform.position = new Vector3(transform.position[0], transform.position[1] + 0.1f, transform.position[2] + 0.1f);
    }
    private void moveUpKindaSmall()
    {
        transform.position = new Vector3(transform.position[0], transform.position[1] + 0.15f, transform.position[2] + 0.15f);
    }
    private void moveUpVerySmall()
    {
        transform.position = new Vector3(transform.position[0], transform.position[1] + 0.05f, transform.position[2] + 0.05f);
    }
    private void moveUpBig()
    {
        transform.position = new Vector3(transform.position[0], transform.position[1] + 0.3f, transform.position[2] + 0.3f);
    }
    private void moveUpVeryBig()
    {
        transform.position = new Vector3(transform.position[0], transform.position[1] + 0.4f, transform.position[2] + 0.4f);
    }
    private void moveDownSmall()
    {
        transform.position = new Vector3(transform.position[0], transform.position[1] - 0.1f, transform.position[2] - 0.1f);
    }
    private void moveDownKindaSmall()
    {
        transform.position = new Vector3(transform.position[0], transform.position[1] - 0.15f, transform.position[2] - 0.15f);
    }
    private void moveDownVerySmall()
    {
        transform.position = new Vector3(transform.position[0], transform.position[1] - 0.05f, transform.position[2] - 0.05f);
    }
    private void moveDownBig()
    {
        transform.position = new Vector3(transform.position[0], transform.position[1] - 0.3f, transform.position[2] - 0.3f);
    }
    private void moveDownVeryBig()
    {
        transform.position = new Vector3(transform.position[0], transform.position[1] - 0.4f, transform.position[2] - 0.4f);
    }

    //animation for moving in the direction
    private void moveRight()
    {
        // Five 0.2 nudges 0.02 seconds apart carry the sprite one tile, and the rises of 0.1 +
        // 0.05 and the drops of 0.05 + 0.1 cancel, giving a hop with no net height change;
        // allowMoving is scheduled for the same moment as the last nudge.
        finishMoving = false;

        Invoke("moveHorizontalPos", 0.02f);
        Invoke("moveHorizontalPos", 0.04f);
        Invoke("moveHorizontalPos", 0.06f);
        Invoke("moveHorizontalPos", 0.08f);
        Invoke("moveHorizontalPos", 0.1f);
        Invoke("moveUpSmall", 0.02f);
        Invoke("moveUpVerySmall", 0.04f);
        Invoke("moveDownVerySmall", 0.08f);
        Invoke("moveDownSmall", 0.1f);
        Invoke("allowMoving", 0.1f);
    }

    //animation for moving in the direction
    private void moveLeft()
    {
        finishMoving = false;

        Invoke("moveHorizontalNeg", 0.02f);
        Invoke("moveHorizontalNeg", 0.04f);
        Invoke("moveHorizontalNeg", 0.06f);
        Invoke("moveHorizontalNeg", 0.08f);
        Invoke("moveHorizontalNeg", 0.1f);
        Invoke("moveUpSmall", 0.02f);
        Invoke("moveUpVerySmall", 0.04f);
        Invoke("moveDownVerySmall", 0.08f);
        Invoke("moveDownSmall", 0.1f);
        Invoke("allowMoving", 0.1f);
    }
    //animation for moving in the direction
    private void moveUp()
    {
        // The five rises add up to 0.4 + 0.3 + 0.05 + 0.1 + 0.15 = 1, exactly one tile, with the
        // largest moves first.
        finishMoving = false;

        Invoke("moveUpVeryBig", 0.02f);
        Invoke("moveUpBig", 0.04f);
        Invoke("moveUpVerySmall", 0.06f);
        Invoke("moveUpSmall", 0.08f);
        Invoke("moveUpKindaSmall", 0.1f);
        Invoke("allowMoving", 0.1f);
    }
    //animation for moving in the direction
    private void moveDown()
    {

        // The five drops add up to 0.15 + 0.1 + 0.05 + 0.3 + 0.4 = 1, one tile, with the largest
        // moves last.
        finishMoving = false;

        Invoke("moveDownKindaSmall", 0.02f);
        Invoke("moveDownSmall", 0.04f);
        Invoke("moveDownVerySmall", 0.06f);
        Invoke("moveDownBig", 0.08f);
        Invoke("moveDownVeryBig", 0.1f);
        Invoke("allowMoving", 0.1f);
    }

    /// <summary>
    /// Re-arms arrows; scheduled from Start, after each shot, and when respawn cuts aiming short.
    /// </summary>
    private void canShoot()
    {
        arrowCooldown = true;
    }
}
