/*
 * Runs the tutorial player: it reads keyboard or joystick input each frame, moves one tile at a
 * time on the board grid, paints tiles, and leads the player through a scripted sequence of steps
 * held in state, from 1 to 7. Update gates each action on action, finishMoving, the cooldowns and
 * the current step. Moves are played as chains of Invoke calls that nudge the transform. When a
 * move completes, the tile is painted and short downward raycasts check the new cell for the other
 * player, bombs, lasers and the trophy. Steps advance from Update, from findBomb, or through a
 * delayed Invoke of a goState method, each of which rewrites the instructions and may spawn the
 * next item. Board contents, stage size and game over live in static members of BoardController,
 * which this class reads and writes.
 */
using UnityEngine;

public class HowToPlayerController : PlayerController
{

    public GameObject cooldownBar;
    public GameObject boardController;
    public GameObject bombText;
    public GameObject laserText;
    /// <summary>
    /// Color name sent with the colorFloor message when the player paints a tile.
    /// </summary>
    public string color;
    /// <summary>
    /// When set, each completed move, placement and spawn copies the grid position into
    /// PlayerTwoBotController.playerPos.
    /// </summary>
    public bool botEnabled;
    public AudioSource carrotPickupSound;
    /// <summary>
    /// Tutorial step, 1 to 7; Start resets it to 1. Bombs work only in step 2, arrows only in step
    /// 4 and lasers only in step 5.
    /// </summary>
    public int state;
    public GUIText instructions;

    /// <summary>
    /// Base move cooldown in seconds; setMoveCooldown subtracts a tile-count term from it.
    /// </summary>
    public float defaultCD = 0.3f;
    /// <summary>
    /// Copied from GameCons when the component is created. setCoor adds yOffset to the row
    /// position, and the laser code subtracts it again so lasers travel along the tile row.
    /// </summary>
    float yOffset = GameCons.playerYOffset;
    float zOffset = GameCons.playerZOffset;
    /// <summary>
    /// Value written into BoardController.board for tiles this player owns, and the id passed to
    /// countTile and respawnPlayer.
    /// </summary>
    const int PLAYERID = 1;

    //variables
    bool facingLeft;
    /// <summary>
    /// Grid column and row of the player's tile. They change as soon as a move starts, before the
    /// hop animation ends.
    /// </summary>
    int currentX;
    int currentY;
    /// <summary>
    /// Counts down by frame time and can go negative; a move is allowed once it is at or below
    /// zero. moveInitialCD keeps the full length for the cooldown bar ratio.
    /// </summary>
    float moveCooldown;
    float moveInitialCD;
    bool moved;
    int numBomb;
    int numLaser;
    /// <summary>
    /// False while an arrow is being aimed and while respawning; every input action checks it.
    /// </summary>
    bool action;
    int direction; //0 = up, 1 = right, 2 = down, 3 = left (e.g. get direction player is facing)
    bool shooting;
    float arrowAngle;
    /// <summary>
    /// False from the start of a hop until allowMoving runs 0.1 s later.
    /// </summary>
    bool finishMoving;
    /// <summary>
    /// Makes setMoveCooldown run once per move, although moved stays true for several frames while
    /// the hop plays.
    /// </summary>
    bool cooldownSet;
    bool holdingTrophy;
    /// <summary>
    /// Seconds the trophy has been held; reset on pickup.
    /// </summary>
    float trophyTimer;
    /// <summary>
    /// True when an arrow may be fired; set by the delayed canShoot and cleared on each shot.
    /// </summary>
    bool arrowCooldown;
    /// <summary>
    /// Mirrors the animator's Ready flag, so SetBool is called only when the flag changes.
    /// </summary>
    bool ready;

    Animator anim;
    GameObject arrowClone;
    GameObject laserClone;
    Object bomb;
    Object explosion;
    Object arrow;
    Object laser;
    Object bombSound;
    Object laserSound;

    /// <summary>
    /// Static, so every instance shares it; dropBomb sets it.
    /// </summary>
    public static bool onBomb;
    /// <summary>
    /// Static; true from respawn until the delayed spawn call.
    /// </summary>
    public static bool spawning;

    void Start()
    {

        facingLeft = true;
        moveCooldown = defaultCD;
        moveInitialCD = defaultCD;
        moved = false;
        numBomb = 0;
        numLaser = 0;
        bombText.guiText.text = numBomb + "";
        action = true;
        onBomb = false;
        // Starts facing left (direction 3), which matches facingLeft.
        direction = 3;
        shooting = false;
        arrowAngle = 0;
        finishMoving = true;
        cooldownSet = false;
        holdingTrophy = false;
        trophyTimer = 0;
        arrowCooldown = false;
        ready = false;
        state = 1;

        // Arrows become available only after the first arrow cooldown has passed.
        Invoke("canShoot", GameCons.arrowCooldown);

        anim = GetComponent<Animator>();

        // Prefabs are loaded once by path from a Resources folder and instantiated later.
        bomb = Resources.Load("Prefabs/Bomb");
        explosion = Resources.Load("Prefabs/Explosion");
        arrow = Resources.Load("Prefabs/Arrow");
        laser = Resources.Load("Prefabs/Laser");

        bombSound = Resources.Load("Prefabs/SoundBomb");
        laserSound = Resources.Load("Prefabs/SoundLaser");
    }

    void Update()
    {

        // Step 1 ends once the player owns 9 tiles. The first bomb is then handed out.
        if (state == 1 && BoardController.countTile(PLAYERID) == 9)
        {
            state = 2;
            instructions.text = "Drop a bomb with the Right Trigger.";
            addBomb();
        }

        if (!BoardController.gameOver)
        {

            // The countdown keeps falling below zero while idle; findCooldownRatio clamps it for
            // the bar.
            moveCooldown = moveCooldown - Time.deltaTime;

            // The Ready flag turns on once action is allowed and the cooldown has run out. It
            // turns off as soon as either of those stops holding.
            if (action && moveCooldown <= 0 && !ready)
            {
                anim.SetBool("Ready", true);
                ready = true;
            }
            else if (ready)
            {
                if (!action || moveCooldown > 0)
                {
                    anim.SetBool("Ready", false);
                    ready = false;
                }
            }

            // Each direction key acts on key-down only, so one press moves at most one tile. The
            // sprite flips and direction is set even when the edge, the cooldown or an unfinished
            // hop blocks the move, so a blocked press still turns the player.
            if (Input.GetKeyDown(KeyCode.Joystick1Button1) || Input.GetKeyDown(KeyCode.D))
            {
                if (action)
                {
                    if (facingLeft == true)
                    {
                        FlipSprite();
                    }
                    if (finishMoving && moveCooldown <= 0 && (currentX + 1) < BoardController.stageWidth)
                    {
                        moveRight();
                        currentX++;
                        moved = true;
                    }
                    direction = 1;
                }
            }

            if (Input.GetKeyDown(KeyCode.Joystick1Button2) || Input.GetKeyDown(KeyCode.A))
            {
                if (action)
                {
                    if (facingLeft == false)
                    {
                        FlipSprite();
                    }
                    if (finishMoving && moveCooldown <= 0 && (currentX - 1) >= 0)
                    {
                        moveLeft();
                        currentX--;
                        moved = true;
                    }
                    direction = 3;
                }
            }

            // Up and down never flip the sprite; they only change direction.
            if (Input.GetKeyDown(KeyCode.Joystick1Button3) || Input.GetKeyDown(KeyCode.W))
            {
                if (action)
                {
                    if (finishMoving && moveCooldown <= 0 && (currentY + 1) < BoardController.stageHeight)
                    {
                        moveUp();
                        currentY++;
                        moved = true;
                    }
                    direction = 0;
                }
            }

            if (Input.GetKeyDown(KeyCode.Joystick1Button0) || Input.GetKeyDown(KeyCode.S))
            {
                if (action)
                {
                    if (finishMoving && moveCooldown <= 0 && (currentY - 1) >= 0)
                    {
                        moveDown();
                        currentY--;
                        moved = true;
                    }
                    direction = 2;
                }
            }

            // moved stays true until the hop ends; cooldownSet keeps the cooldown from restarting
            // on each of those frames.
            if (moved && !cooldownSet)
            {
                cooldownSet = true;
                setMoveCooldown();
            }

            // Runs on the first frame after allowMoving. The transform is then on the new tile, so
            // the floor and item probes hit the tile just entered. findLaser is skipped while the
            // trophy is held, so a laser cannot be picked up then.
            if (moved && finishMoving)
            {
                colorFloor();
                moved = false;
                cooldownSet = false;
                findPlayer();
                findBomb();
                if (!holdingTrophy)
                {
                    findLaser();
                }
                findTrophy();
                if (botEnabled)
                {
                    PlayerTwoBotController.playerPos = new Vector2(currentX, currentY);
                }
            }

            RaycastHit2D hit;

            if (Input.GetKeyDown(KeyCode.Joystick1Button5) || Input.GetKeyDown(KeyCode.C))
            {
                // A bomb is dropped when the item raycast under the player finds nothing, or finds
                // an item not tagged Bomb. This keeps a second bomb off an occupied tile.
                if (action && !holdingTrophy && finishMoving && state == 2 && numBomb > 0)
                {
                    hit = Physics2D.Raycast(transform.position, new Vector2(0, -0.2f), 0.2f, GameCons.itemLayerMask);
                    if (hit.collider != null)
                    {
                        if (hit.collider.gameObject.tag != "Bomb")
                        {
                            dropBomb();
                        }
                    }
                    else
                    {
                        dropBomb();
                    }
                }
            }

            float x;
            float y;
            float newAngle;

            if (Input.GetKeyDown(KeyCode.Joystick1Button4) || Input.GetKeyDown(KeyCode.E))
            {
                // Key-down creates the arrow at the player and points it along direction. action
                // stays false until release, so the player cannot move, drop a bomb or fire a
                // laser while aiming.
                if (action && !holdingTrophy && finishMoving && arrowCooldown && state == 4)
                {
                    action = false;
                    shooting = true;
                    arrowCooldown = false;
                    if (direction == 0)
                    {
                        // Direction 1 uses no rotation and angle 0. Up therefore rotates by 90,
                        // down by -90 (stored as 270) and left by 180; arrowAngle keeps the
                        // absolute angle.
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

            // While the key is held, the stick gives an absolute aim angle. Transform.Rotate is
            // relative, so the arrow turns by the difference from arrowAngle.
            if (Input.GetKey(KeyCode.Joystick1Button4) || Input.GetKey(KeyCode.E))
            {
                if (shooting && !holdingTrophy && finishMoving)
                {
                    x = Input.GetAxis("Horizontal");
                    y = Input.GetAxis("Vertical");
                    if (x != 0 || y != 0)
                    {
                        newAngle = arrowAngle;
                        if (x == 0)
                        {
                            if (y > 0)
                            {
                                newAngle = 90;
                            }
                            else if (y < 0)
                            {
                                newAngle = 270;
                            }
                        }
                        else
                        {
                            // Atan returns only -90 to 90 degrees, so 180 is added for the left
                            // half. Example: x = -1, y = 1 gives atan(-1) = -45, plus 180 = 135,
                            // which is up-left. x = 0 is handled separately to avoid dividing by
                            // zero, and a centred stick leaves the angle unchanged.
                            newAngle = Mathf.Atan(y / x) * Mathf.Rad2Deg;
                            if (x < 0)
                            {
                                newAngle += 180;
                            }
                        }
                        arrowClone.transform.Rotate(new Vector3(0, 0, newAngle - arrowAngle));
                        arrowAngle = newAngle;
                    }
                }
            }

            // Release fires the arrow by sending shoot with the last angle. It then restores
            // action, restarts the arrow cooldown and schedules step 5 three seconds later.
            if (Input.GetKeyUp(KeyCode.Joystick1Button4) || Input.GetKeyUp(KeyCode.E))
            {
                if (shooting && !holdingTrophy && finishMoving)
                {
                    if (arrowClone != null)
                    {
                        arrowClone.SendMessage("shoot", arrowAngle);
                    }
                    action = true;
                    shooting = false;
                    Invoke("canShoot", GameCons.arrowCooldown);
                    Invoke("goStateFive", 3f);
                }
            }

            if (Input.GetKeyDown(KeyCode.Joystick1Button8) || Input.GetKeyDown(KeyCode.F))
            {
                // A laser fires only if the next tile in direction is on the board. Each branch
                // spawns it one offset away along the tile row, rotates it like the arrow, sends
                // it its direction and sets its velocity. It then spends one laser and plays the
                // sound at the camera position.
                if (action && numLaser > 0 && !holdingTrophy && finishMoving && state == 5)
                {
                    if (direction == 0 && currentY < (BoardController.stageHeight - 1))
                    {
                        laserClone = Instantiate(laser, new Vector3(transform.position[0], transform.position[1] + GameCons.laserPosOffset - yOffset, GameCons.laserZ), Quaternion.identity) as GameObject;
                        laserClone.transform.Rotate(new Vector3(0, 0, 90));
                        laserClone.gameObject.SendMessage("setDirection", 0);
                        laserClone.rigidbody2D.velocity = new Vector3(0, GameCons.laserVelocity, 0);
                        numLaser--;
                        laserText.guiText.text = numLaser + "";
                        Instantiate(laserSound, GameCons.camPos, Quaternion.identity);
                    }
                    else if (direction == 1 && currentX < (BoardController.stageWidth - 1))
                    {
                        laserClone = Instantiate(laser, new Vector3(transform.position[0] + GameCons.laserPosOffset, transform.position[1] - yOffset, GameCons.laserZ), Quaternion.identity) as GameObject;
                        laserClone.gameObject.SendMessage("setDirection", 1);
                        laserClone.rigidbody2D.velocity = new Vector3(GameCons.laserVelocity, 0, 0);
                        numLaser--;
                        laserText.guiText.text = numLaser + "";
                        Instantiate(laserSound, GameCons.camPos, Quaternion.identity);
                    }
                    else if (direction == 2 && currentY > 0)
                    {
                        laserClone = Instantiate(laser, new Vector3(transform.position[0], transform.position[1] - GameCons.laserPosOffset - yOffset, GameCons.laserZ), Quaternion.identity) as GameObject;
                        laserClone.transform.Rotate(new Vector3(0, 0, -90));
                        laserClone.gameObject.SendMessage("setDirection", 2);
                        laserClone.rigidbody2D.velocity = new Vector3(0, -1 * GameCons.laserVelocity, 0);
                        numLaser--;
                        laserText.guiText.text = numLaser + "";
                        Instantiate(laserSound, GameCons.camPos, Quaternion.identity);
                    }
                    else if (direction == 3 && currentX > 0)
                    {
                        laserClone = Instantiate(laser, new Vector3(transform.position[0] - GameCons.laserPosOffset, transform.position[1] - yOffset, GameCons.laserZ), Quaternion.identity) as GameObject;
                        laserClone.transform.Rotate(new Vector3(0, 0, 180));
                        laserClone.gameObject.SendMessage("setDirection", 3);
                        laserClone.rigidbody2D.velocity = new Vector3(-1 * GameCons.laserVelocity, 0, 0);
                        numLaser--;
                        laserText.guiText.text = numLaser + "";
                        Instantiate(laserSound, GameCons.camPos, Quaternion.identity);
                    }
                    // This is scheduled once when the button is first pressed in state 5 with a
                    // laser in hand, whichever branch above ran.
                    if (!IsInvoking("goStateSix"))
                    {
                        Invoke("goStateSix", 3f);
                    }
                }
            }

            // Checked before this frame's increment, so the finish triggers on the first frame
            // after the held time reaches GameCons.trophyTimer. Setting the shared gameOver skips
            // this whole branch on later frames; step 7 follows 0.1 s later.
            if (trophyTimer >= GameCons.trophyTimer)
            {
                BoardController.gameOver = true;
                Invoke("goStateSeven", 0.1f);
            }

            if (holdingTrophy)
            {
                trophyTimer = trophyTimer + Time.deltaTime;
            }

            // The bar receives the elapsed share of the cooldown as a 0 to 100 percentage.
            cooldownBar.SendMessage("setCDBar", findCooldownRatio(moveCooldown, moveInitialCD));
        }
        else if (BoardController.gameOver)
        {
            // After game over, P or Start loads Stage1_Bot when the menu option is 1 and Stage1
            // when it is 2. Any other option does nothing.
            if (Input.GetKeyDown(KeyCode.Joystick1Button7) || Input.GetKeyDown(KeyCode.P))
            {
                if (MainMenuController.option == 1)
                {
                    Application.LoadLevel("Stage1_Bot");
                }
            }
            if (Input.GetKeyDown(KeyCode.Joystick1Button7) || Input.GetKeyDown(KeyCode.P))
            {
                if (MainMenuController.option == 2)
                {
                    Application.LoadLevel("Stage1");
                }
            }
        }
        // These checks sit outside the game-over test. Start returns to the main menu in step 7,
        // and Start with Back held, or Escape, returns to it at any time.
        if (Input.GetKeyDown(KeyCode.Joystick1Button7) && state == 7)
        {
            Application.LoadLevel("MainMenu");
        }
        if ((Input.GetKey(KeyCode.Joystick1Button7) && Input.GetKey(KeyCode.Joystick1Button6)) || Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("MainMenu");
        }
    }

    /// <summary>
    /// Mirrors the sprite by negating the x scale; facingLeft records which way it faces.
    /// </summary>
    void FlipSprite()
    {
        facingLeft = !facingLeft;
        Vector3 temp = transform.localScale;
        temp.x *= -1;
        transform.localScale = temp;
    }

    /// <summary>
    /// Sets only the column. Call it before setStartCoorY, which places the player using currentX.
    /// </summary>
    public void setStartCoorX(int x)
    {
        currentX = x;
    }

    public void setStartCoorY(int y)
    {
        currentY = y;
        setCoor(currentX, currentY);
    }

    /// <summary>
    /// Maps a grid cell to world space with the board centred on the origin. Integer division
    /// halves the size, and even sizes add 0.5 so cells fall between whole units. Example: width 8
    /// gives -4 + 0.5 + x, so columns 0 and 7 land at -3.5 and 3.5. Width 7 gives -3 + x, so 0 and
    /// 6 land at -3 and 3. z follows y so depth tracks the row, and then the tile under the new
    /// position is painted.
    /// </summary>
    public void setCoor(int x, int y)
    {
        Vector3 tempPos = transform.position;
        if (BoardController.stageWidth % 2 == 0)
        {
            tempPos.x = (BoardController.stageWidth / 2) * -1 + 0.5f + x;
        }
        else
        {
            tempPos.x = (BoardController.stageWidth / 2) * -1 + x;
        }

        if (BoardController.stageHeight % 2 == 0)
        {
            tempPos.y = (BoardController.stageHeight / 2) * -1 + 0.5f + y + yOffset;
        }
        else
        {
            tempPos.y = (BoardController.stageHeight / 2) * -1 + y + yOffset;
        }

        tempPos.z = tempPos.y + zOffset;
        transform.position = tempPos;
        colorFloor();
        if (botEnabled)
        {
            PlayerTwoBotController.playerPos = new Vector2(currentX, currentY);
        }
    }

    void setMoveCooldown()
    {
        // Each owned tile changes the cooldown by 1/(width*height) - cdMult, so the sign of that
        // term decides whether painting shortens or lengthens it. Example: a 10 by 10 board with
        // 20 tiles turns 0.3 into 0.3 - 20 * (0.01 - cdMult). Both fields get the same value, so
        // the bar starts at 0.
        moveCooldown = defaultCD - BoardController.countTile(PLAYERID) * (1.0f / (BoardController.stageWidth * BoardController.stageHeight) - GameCons.cdMult);
        moveInitialCD = defaultCD - BoardController.countTile(PLAYERID) * (1.0f / (BoardController.stageWidth * BoardController.stageHeight) - GameCons.cdMult);
    }

    int findCooldownRatio(float currentCD, float initialCD)
    {
        // Example: 0.15 left of 0.3 gives 1 - 0.5 = 0.5, which returns 50. At or below zero it
        // returns 100, so the negative values Update keeps producing never push the bar past full.
        float cdRatio = 1f - currentCD / initialCD;
        if (currentCD <= 0)
        {
            return 100;
        }
        return (int)(100f * cdRatio);
    }

    void colorFloor()
    { //raycast onto floor below
        // A 0.2-unit downward ray on the floor layer finds the tile under the player. Without the
        // trophy, the tile is painted in color and board[currentX, currentY] becomes PLAYERID.
        // With the trophy, the tile is reset to default and OBJECT_ZERO, which erases it. The
        // board write relies on currentX and currentY matching the tile under the transform.
        RaycastHit2D hit = Physics2D.Raycast(transform.position, new Vector2(0, -0.2f), 0.2f, GameCons.floorLayerMask);
        if (hit.collider != null)
        {
            if (hit.collider.gameObject.tag == "Tile")
            {
                if (!holdingTrophy)
                {
                    hit.collider.gameObject.SendMessage("colorFloor", color);
                    BoardController.board[currentX, currentY] = PLAYERID;
                }
                else if (holdingTrophy)
                {
                    hit.collider.gameObject.SendMessage("colorFloor", "default");
                    BoardController.board[currentX, currentY] = GameCons.OBJECT_ZERO;
                }
            }
        }
    }

    void findPlayer()
    {
        // Landing on the other player's tile sends both players to respawn.
        RaycastHit2D hit = Physics2D.Raycast(transform.position, new Vector2(0, -0.2f), 0.2f, GameCons.playerTwoLayerMask);
        if (hit.collider != null)
        {
            if (hit.collider.gameObject.tag == "PlayerTwo")
            {
                respawn();
                hit.collider.gameObject.SendMessage("respawn");
            }
        }
    }

    void findLaser()
    {
        // Picking up a laser raises the count, updates the text and tells the item to destroy
        // itself.
        RaycastHit2D hit = Physics2D.Raycast(transform.position, new Vector2(0, -0.2f), 0.2f, GameCons.itemLayerMask);
        if (hit.collider != null)
        {
            if (hit.collider.gameObject.tag == "Laser")
            {
                numLaser++;
                laserText.guiText.text = numLaser + "";
                hit.collider.gameObject.SendMessage("destroy");
            }
        }
    }

    void findBomb()
    {
        // Stepping on a bomb explodes it, shakes the camera and respawns the player. In the
        // tutorial this also enters step 3 and schedules step 4 five seconds later.
        RaycastHit2D hit = Physics2D.Raycast(transform.position, new Vector2(0, -0.2f), 0.2f, GameCons.itemLayerMask);
        if (hit.collider != null)
        {
            if (hit.collider.gameObject.tag == "Bomb")
            {
                Instantiate(explosion, new Vector3(transform.position[0], transform.position[1], transform.position[2] + GameCons.bombZOffset), Quaternion.identity);
                respawn();
                Destroy(hit.collider.gameObject);
                CameraController.startShake(GameCons.shakeTime, 0.5f);
                Instantiate(bombSound, GameCons.camPos, Quaternion.identity);
                state = 3;
                instructions.text = "Oops!! Be careful!! Walking on a bomb will hurt you but don't worry, you respawn after awhile.";
                Invoke("goStateFour", 5f);
            }
        }
    }

    void findTrophy()
    {
        // Picking up the trophy starts its hold timer from zero and switches on the carrying
        // animation.
        RaycastHit2D hit = Physics2D.Raycast(transform.position, new Vector2(0, -0.2f), 0.2f, GameCons.itemLayerMask);
        if (hit.collider != null)
        {
            if (hit.collider.gameObject.tag == "Trophy")
            {
                carrotPickupSound.Play();
                holdingTrophy = true;
                trophyTimer = 0;
                anim.SetBool("holdingTrophy", holdingTrophy);
                Destroy(hit.collider.gameObject);
            }
        }
    }

    void addBomb()
    {
        numBomb++;
        bombText.guiText.text = numBomb + "";
    }

    void dropBomb()
    {
        numBomb--;
        bombText.guiText.text = numBomb + "";
        // The bomb is placed at the player's position, shifted by the bomb offsets. The next
        // raycast has no length or layer mask, so it returns the first collider along the ray. The
        // tile is flagged only if that collider is tagged Tile.
        Instantiate(bomb, new Vector3(transform.position[0], transform.position[1] - GameCons.bombYOffset, transform.position[2] + GameCons.bombZOffset), Quaternion.identity);
        onBomb = true;
        RaycastHit2D hit = Physics2D.Raycast(transform.position, new Vector2(0, -0.2f));
        if (hit.collider != null)
        {
            if (hit.collider.gameObject.tag == "Tile")
            {
                hit.collider.gameObject.SendMessage("setBomb", true);
            }
        }
    }

    void respawn()
    {
        // Blocks input and parks the player far off the board at (1000, 1000, 1000). A held trophy
        // goes back to the board at the current cell's world position, and any arrow being aimed
        // is destroyed. spawn runs three seconds later.
        action = false;
        transform.position = new Vector3(1000f, 1000f, 1000f);
        if (holdingTrophy)
        {
            Vector3 temp = BoardController.getWorldCoor(currentX, currentY);
            temp.z = temp.y + GameCons.trophyZOffset;
            boardController.SendMessage("respawnTrophy", temp);
        }
        holdingTrophy = false;
        anim.SetBool("holdingTrophy", holdingTrophy);
        if (arrowClone != null)
        {
            Destroy(arrowClone);
        }
        shooting = false;
        Invoke("canShoot", GameCons.arrowCooldown);
        spawning = true;
        Invoke("spawn", 3f);
    }

    void spawn()
    {
        // Sends respawnPlayer with this player's id to the board controller, then restores input.
        boardController.SendMessage("respawnPlayer", PLAYERID);
        action = true;
        spawning = false;
        if (botEnabled)
        {
            PlayerTwoBotController.playerPos = new Vector2(currentX, currentY);
        }
    }

    void allowAction()
    {
        action = true;
    }

    void allowMoving()
    {
        finishMoving = true;
    }

    /// <summary>
    /// Invoke targets for the move methods; each shifts the transform by a fixed step. The vertical
    /// ones move z by the same amount as y, which keeps z = y + zOffset as setCoor sets it.
    /// </summary>
    void moveHorizontalPos()
    {
        transform.position = new Vector3(transform.position[0] + 0.2f, transform.position[1], transform.position[2]);
    }

    void moveHorizontalNeg()
    {
        transform.position = new Vector3(transform.position[0] - 0.2f, transform.position[1], transform.position[2]);
    }

    void moveVerticalPos()
    {
        transform.position = new Vector3(transform.position[0], transform.position[1] + 0.2f, transform.position[2] + 0.2f);
    }

    void moveVerticalNeg()
    {
        transform.position = new Vector3(transform.position[0], transform.position[1] - 0.2f, transform.position[2] - 0.2f);
    }

    void moveUpSmall()
    {
        transform.position = new Vector3(transform.position[0], transform.position[1] + 0.1f, transform.position[2] + 0.1f);
    }

    void moveUpKindaSmall()
    {
        transform.position = new Vector3(transform.position[0], transform.position[1] + 0.15f, transform.position[2] + 0.15f);
    }

    void moveUpVerySmall()
    {
        transform.position = new Vector3(transform.position[0], transform.position[1] + 0.05f, transform.position[2] + 0.05f);
    }

    void moveUpBig()
    {
        transform.position = new Vector3(transform.position[0], transform.position[1] + 0.3f, transform.position[2] + 0.3f);
    }

    void moveUpVeryBig()
    {
        transform.position = new Vector3(transform.position[0], transform.position[1] + 0.4f, transform.position[2] + 0.4f);
    }

    void moveDownSmall()
    {
        transform.position = new Vector3(transform.position[0], transform.position[1] - 0.1f, transform.position[2] - 0.1f);
    }

    void moveDownKindaSmall()
    {
        transform.position = new Vector3(transform.position[0], transform.position[1] - 0.15f, transform.position[2] - 0.15f);
    }

    void moveDownVerySmall()
    {
        transform.position = new Vector3(transform.position[0], transform.position[1] - 0.05f, transform.position[2] - 0.05f);
    }

    void moveDownBig()
    {
        transform.position = new Vector3(transform.position[0], transform.position[1] - 0.3f, transform.position[2] - 0.3f);
    }

    void moveDownVeryBig()
    {
        transform.position = new Vector3(transform.position[0], transform.position[1] - 0.4f, transform.position[2] - 0.4f);
    }

    /// <summary>
    /// One-tile hop: five 0.2 steps over 0.1 s give 1.0 unit sideways. The +0.1, +0.05, -0.05, -0.1
    /// steps add a small bounce that nets to zero. allowMoving is also scheduled at 0.1 s and ends
    /// the move.
    /// </summary>
    void moveRight()
    {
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

    void moveLeft()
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

    /// <summary>
    /// Steps of 0.4 + 0.3 + 0.05 + 0.1 + 0.15 add up to one tile upward.
    /// </summary>
    void moveUp()
    {
        finishMoving = false;
        Invoke("moveUpVeryBig", 0.02f);
        Invoke("moveUpBig", 0.04f);
        Invoke("moveUpVerySmall", 0.06f);
        Invoke("moveUpSmall", 0.08f);
        Invoke("moveUpKindaSmall", 0.1f);

        Invoke("allowMoving", 0.1f);
    }

    /// <summary>
    /// Steps of 0.15 + 0.1 + 0.05 + 0.3 + 0.4 add up to one tile downward.
    /// </summary>
    void moveDown()
    {
        finishMoving = false;
        Invoke("moveDownKindaSmall", 0.02f);
        Invoke("moveDownSmall", 0.04f);
        Invoke("moveDownVerySmall", 0.06f);
        Invoke("moveDownBig", 0.08f);
        Invoke("moveDownVeryBig", 0.1f);

        Invoke("allowMoving", 0.1f);
    }

    void canShoot()
    {
        arrowCooldown = true;
    }

    void spawnLaser()
    {
        // Picks random cells until it finds one with no item and neither player on it, checked
        // with short downward raycasts on the item and player layers. It then places the laser
        // pickup there, tilted 35 degrees, with z set from y.
        bool done = false;
        Object laserItem = Resources.Load("Prefabs/LaserItem");
        GameObject laserItemClone;
        while (!done)
        {
            done = true;
            int xNum = Random.Range(0, BoardController.stageWidth);
            int yNum = Random.Range(0, BoardController.stageHeight);
            Vector3 pos = BoardController.getWorldCoor(xNum, yNum);
            RaycastHit2D hit = Physics2D.Raycast(pos, new Vector2(0, -0.2f), 0.2f, GameCons.itemLayerMask);
            if (hit.collider != null)
            {
                done = false;
            }
            hit = Physics2D.Raycast(pos, new Vector2(0, -0.2f), 0.2f, GameCons.playerOneLayerMask);
            if (hit.collider != null)
            {
                done = false;
            }
            hit = Physics2D.Raycast(pos, new Vector2(0, -0.2f), 0.2f, GameCons.playerTwoLayerMask);
            if (hit.collider != null)
            {
                done = false;
            }
            if (done)
            {
                pos.z = pos.y + GameCons.laserItemZOffset;
                laserItemClone = Instantiate(laserItem, pos, Quaternion.identity) as GameObject;
                laserItemClone.transform.Rotate(new Vector3(0, 0, 35f));
            }
        }
    }

    void spawnCarrot()
    {
        // Creates the trophy at (-100, -100, 0), away from the board.
        Object trophy = Resources.Load("Prefabs/Trophy");
        Instantiate(trophy, new Vector3(-100f, -100f, 0), Quaternion.identity);
    }

    void goStateFour()
    {
        state = 4;
        instructions.text = "Now, try shooting an arrow with the Left Trigger and using the Left Analog Joystick to aim.";
    }

    void goStateFive()
    {
        // Entered three seconds after an arrow is released; the pickup spawned here supplies the
        // laser that step 5 needs.
        state = 5;
        instructions.text = "Also, these laser guns spawn from time to time. Pick it up and shoot it by pushing the Left Analog Joystick.\nIt shoots in the last direction pressed. Shooting the laser also clears tiles it hits.";
        spawnLaser();
    }

    void goStateSix()
    {
        // Entered three seconds after the first laser press in step 5. The carrot spawned here is
        // the Trophy prefab that findTrophy looks for.
        state = 6;
        instructions.text = "Finally, the goal of the game is to collect the golden carrot and to keep it for 10 seconds. You erase tiles when holding the carrot.";
        spawnCarrot();
    }

    void goStateSeven()
    {
        // Ends the tutorial; from here Update accepts Start to go to the main menu.
        state = 7;
        instructions.text = "Congratulations!! You now know how to play Stamp Out!! Now, go kick some butt!!\n\nPress Start to Continue";
    }
}
