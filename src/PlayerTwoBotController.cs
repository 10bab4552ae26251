/*
 * Drives the second player as a computer opponent on a tile grid, with the same pickups and
 * weapons as a human player. Each frame Update counts down a move cooldown and picks a mode from
 * who holds the trophy and how many tiles the bot owns. It then drops bombs, aims arrows, fires
 * lasers at an aligned opponent and chooses a neighbouring square to step to. A step changes
 * currentX and currentY at once and animates the sprite with scheduled Invoke calls; only after
 * allowMoving sets finishMoving again does Update colour the landing tile and raycast below the
 * bot for player one, bombs, lasers and the trophy. State is shared through static BoardController
 * fields, PlayerOneController's static position and trophy flag, and the static playerPos this
 * class reads to aim.
 */
using UnityEngine;

public class PlayerTwoBotController : PlayerController {
    /// <summary>
    /// Receives "setCDBar" every frame with the move cooldown's progress as a whole percentage from
    /// findCooldownRatio.
    /// </summary>
    public GameObject cooldownBar;
    /// <summary>
    /// Scene object that receives the "win", "respawnTrophy" and "respawnPlayer" messages this bot
    /// sends.
    /// </summary>
    public GameObject boardController;
    /// <summary>
    /// GUIText labels showing numBomb and, for laserText, numLaser; each is rewritten whenever its
    /// count changes.
    /// </summary>
    public GameObject bombText;
    public GameObject laserText;
    /// <summary>
    /// Passed with the "colorFloor" message to each tile the bot lands on while it is not holding
    /// the trophy.
    /// </summary>
    public string color;
    public AudioSource carrotPickupSound;

    /// <summary>
    /// Static so other scripts can read it; Start clears it and dropBomb sets it.
    /// </summary>
    public static bool onBomb;
    /// <summary>
    /// Other player's grid position as x and y; this class only reads it, to aim arrows and to test
    /// row or column alignment for lasers.
    /// </summary>
    public static Vector2 playerPos;

    /// <summary>
    /// Starts true to match the initial direction 3; FlipSprite toggles it together with the sign
    /// of the x scale.
    /// </summary>
    private bool facingLeft;
    /// <summary>
    /// Grid column and row of the bot, changed as soon as a step starts rather than when its
    /// animation ends.
    /// </summary>
    private int currentX;
    private int currentY;
    /// <summary>
    /// Seconds until the next step may start; decremented every frame and allowed to go negative
    /// until the next step resets it.
    /// </summary>
    private float moveCooldown;
    /// <summary>
    /// Value moveCooldown was last reset to, used as the denominator of the cooldown bar ratio.
    /// </summary>
    private float moveInitialCD;
    /// <summary>
    /// Set by the input methods only when a step is actually taken; Update consumes it once the
    /// step finishes.
    /// </summary>
    private bool moved;
    private int numBomb;
    private int numLaser;
    /// <summary>
    /// False while an arrow is being aimed and from a death until allowAction runs; it gates
    /// moving, bombing, arrows and lasers.
    /// </summary>
    private bool action;
    private int direction;
    /// <summary>
    /// Rotation in degrees already applied to arrowClone, so re-aiming can rotate by the
    /// difference.
    /// </summary>
    private float arrowAngle;
    /// <summary>
    /// False during a step's animation; set back by allowMoving after GameCons.botMovingCooldown.
    /// </summary>
    private bool finishMoving;
    /// <summary>
    /// Makes setMoveCooldown run once per step, although moved stays true for several frames.
    /// </summary>
    private bool cooldownSet;
    private bool holdingTrophy;
    /// <summary>
    /// Seconds the trophy has been held; reset on pickup and compared with GameCons.trophyTimer for
    /// the win.
    /// </summary>
    private float trophyTimer;
    /// <summary>
    /// True when an arrow may be fired; set only by canShoot, which is scheduled in Start and after
    /// each shot.
    /// </summary>
    private bool arrowCooldown;
    /// <summary>
    /// True when a laser may be fired; cleared by each shot and restored by allowLaser after
    /// GameCons.laserTimer.
    /// </summary>
    private bool laserShot;
    /// <summary>
    /// Base move interval in seconds, fixed in Start, before the tile-count reduction in
    /// setMoveCooldown.
    /// </summary>
    private float defaultCD;
    /// <summary>
    /// Mode recomputed each frame in Update: 1 chase player one, 2 flee with the trophy, 3 go for
    /// the carrot, 5 roam.
    /// </summary>
    private int moveState;

    private Animator anim;
    private GameObject arrowClone;
    private GameObject laserClone;
    /// <summary>
    /// Prefabs loaded once in Start and spawned with Instantiate.
    /// </summary>
    private Object bomb;
    private Object explosion;
    private Object arrow;
    private Object laser;
    private Object bombSound;
    private Object laserSound;

    /// <summary>
    /// Visual offsets added in setCoor; lasers subtract yOffset so they spawn level with the tile
    /// rather than the lifted sprite.
    /// </summary>
    private float yOffset = GameCons.playerYOffset;
    private float zOffset = GameCons.playerZOffset;

    // Use this for initialization
    void Start() {

        // A speed option of 0 falls back to 0.1 seconds; otherwise the interval is its reciprocal,
        // so speed 4 gives 0.25 seconds before botLag is added.
        if (GameCons.optionSpeed == 0)
        {
            defaultCD = 0.1f;
        }
        else
        {
            defaultCD = 1f / GameCons.optionSpeed;
        }


        defaultCD += GameCons.botLag;
        facingLeft = true;
        moveCooldown = defaultCD;
        moveInitialCD = defaultCD;
        moved = false;
        numBomb = 0;
        numLaser = 0;
        bombText.guiText.text = numBomb.ToString();
        action = true;
        onBomb = false;
        direction = 3; // 0 up, 1 Right, 2 Down, 3 Left
        arrowAngle = 0f;
        finishMoving = true;
        cooldownSet = false;
        holdingTrophy = false;
        trophyTimer = 0;
        arrowCooldown = false;
        // Lets the first laser fire as soon as one is picked up.
        laserShot = true;

        // Without this first canShoot, arrowCooldown never becomes true, because the only other
        // canShoot is scheduled by shootArrow after a shot; the option therefore switches bot
        // arrows off entirely.
        if (GameCons.optionArrow) {
            Invoke("canShoot", GameCons.arrowCooldown);
        }

        anim = GetComponent<Animator>();

        if (GameCons.optionBomb) {
            // A zero first delay grants one bomb immediately, then one more every
            // GameCons.bombCooldown seconds, with no upper limit.
            InvokeRepeating("addBomb", 0f, GameCons.bombCooldown);
        }

        bomb = Resources.Load("Prefabs/Bomb");
        explosion = Resources.Load("Prefabs/Explosion");
        arrow = Resources.Load("Prefabs/Arrow");
        laser = Resources.Load("Prefabs/Laser");
        bombSound = Resources.Load("Prefabs/SoundBomb");
        laserSound = Resources.Load("Prefabs/SoundLaser");

        // Roam mode until Update picks a mode on its first frame.
        moveState = 5; 

    }


    // Update is called once per frame
    void Update () {
        // Ticks on every frame, including frames where a step is still animating; a new step also
        // waits for finishMoving.
        moveCooldown -= Time.deltaTime;
        // Mode priority: chasing a trophy-holding player one beats fleeing with its own trophy,
        // which beats heading for the carrot once the bot owns at least 60 tiles; otherwise it
        // roams.
        if (PlayerOneController.holdingTrophy) {
            moveState = 1;
        } else if (holdingTrophy) {
            moveState = 2;
        } else if (BoardController.countTile(GameCons.OBJECT_TWO) >= 60) {
            moveState = 3;
        } else {
            moveState = 5; // to start off the round
        }

        if (!BoardController.gameOver) {
            // Moved is set in the movement section further down, so the reset happens on the
            // following frame; cooldownSet keeps it from restarting the countdown on every frame
            // of the animation.
            if (moved && !cooldownSet) {
                cooldownSet = true;
                setMoveCooldown();
            }

            // Post-step checks wait for allowMoving so the raycasts start from the landing tile.
            // colorFloor runs before findTrophy, so the tile where the trophy is picked up is
            // still painted in the bot's colour; findLaser is skipped while holding the trophy,
            // which leaves lasers on the board.
            if (moved && finishMoving) {
                BoardController.statMovesTwo++;
                colorFloor();
                moved = false;
                cooldownSet = false;
                findPlayer();
                findBomb();
                if (!holdingTrophy) {
                    findLaser();
                }
                findTrophy();
            }

            // Drops a bomb whenever one is in stock and the bot is idle and alive, so bombs are
            // spent almost as soon as addBomb grants them.
            if (action == true && holdingTrophy == false && finishMoving == true && numBomb > 0) {
                RaycastHit2D hit = Physics2D.Raycast(transform.position, new Vector2(0, -0.2f), 0.2f, GameCons.itemLayerMask);
                if (hit.collider != null)
                {
                    // Another item underneath, such as a laser pickup, does not stop the drop;
                    // only an existing bomb does.
                    if (hit.collider.gameObject.tag != "Bomb")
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

            // Clearing action freezes movement, bombs and lasers until shootArrow runs after
            // GameCons.botArrowAimTime.
            if (action == true && holdingTrophy == false && finishMoving == true && arrowCooldown == true) {
                action = false;
                arrowCooldown = false;
                // The arrow first points along the facing direction, with rotations matching
                // direction's 0 up, 1 right, 2 down, 3 left.
                if (direction == 0)
                {
                    arrowClone = Instantiate(arrow, new Vector3(transform.position[0], transform.position[1] + GameCons.arrowYOffset, transform.position[2] + GameCons.arrowZ), Quaternion.identity) as GameObject;
                    arrowClone.transform.Rotate(new Vector3(0, 0, 90));
                    arrowAngle = 90f;
                }
                else if (direction == 1)
                {
                    arrowClone = Instantiate(arrow, new Vector3(transform.position[0], transform.position[1] + GameCons.arrowYOffset, transform.position[2] + GameCons.arrowZ), Quaternion.identity) as GameObject;
                    arrowAngle = 0f;
                }
                else if (direction == 2)
                {
                    arrowClone = Instantiate(arrow, new Vector3(transform.position[0], transform.position[1] + GameCons.arrowYOffset, transform.position[2] + GameCons.arrowZ), Quaternion.identity) as GameObject;
                    arrowClone.transform.Rotate(new Vector3(0, 0, -90));
                    arrowAngle = 270f;
                }
                else if (direction == 3)
                {
                    arrowClone = Instantiate(arrow, new Vector3(transform.position[0], transform.position[1] + GameCons.arrowYOffset, transform.position[2] + GameCons.arrowZ), Quaternion.identity) as GameObject;
                    arrowClone.transform.Rotate(new Vector3(0, 0, 180));
                    arrowAngle = 180f;
                }

                // Grid offsets from this bot to the other player.
                float xDiff = playerPos[0] - currentX;
                float yDiff = playerPos[1] - currentY;

                // When both players share a square, the arrow keeps its facing angle.
                if (xDiff == 0 && yDiff == 0) {
                    // do nothing
                } else {
                    float newAngle = arrowAngle;

                    // A vertical target is handled apart because yDiff / xDiff would divide by
                    // zero.
                    if (xDiff == 0) {
                        if (yDiff > 0) {
                            newAngle = 90;
                        } else if (yDiff < 0) {
                            newAngle = 270;
                        }
                    } else {
                        // Atan only returns -90..90 degrees, so targets to the left get 180 added.
                        // For example, xDiff -1 and yDiff 1 gives -45 + 180 = 135 degrees.
                        newAngle = Mathf.Atan(yDiff / xDiff) * Mathf.Rad2Deg;

                        if (xDiff < 0) {
                            newAngle += 180;
                        }
                    }
                    
                    // Rotate is relative, so the arrow turns by the difference: facing left at 180
                    // with a target at 135, it turns by -45.
                    arrowClone.transform.Rotate(new Vector3(0, 0, (newAngle - arrowAngle)));
                    arrowAngle = newAngle;
                }
                

                // The arrow waits in place while aiming; shootArrow later sends it the final
                // arrowAngle.
                Invoke("shootArrow", GameCons.botArrowAimTime);
                BoardController.statArrowsTwo++;

            }
            
            // Each of the four checks fires straight along a shared row or column toward
            // playerPos, and is skipped when the bot sits on the board edge in that direction. The
            // first match clears laserShot, so at most one laser leaves per allowLaser interval.
            if (action == true && numLaser > 0 && holdingTrophy == false && finishMoving == true) {
                if (currentX == playerPos[0] && playerPos[1] > currentY && currentY < (BoardController.stageHeight - 1) && laserShot == true) {
                    laserShot = false;
                    // Spawned one offset ahead in the firing direction; subtracting yOffset undoes
                    // the sprite's lift from setCoor.
                    laserClone = Instantiate(laser, new Vector3(transform.position[0], transform.position[1] + GameCons.laserPosOffset - yOffset, GameCons.laserZ), Quaternion.identity) as GameObject;
                    laserClone.transform.Rotate(new Vector3(0, 0, 90));
                    laserClone.gameObject.SendMessage("setDirection", 0); // 0 UP, 1 RIGHT, 2 DOWN, 3 LEFT
                    laserClone.rigidbody2D.velocity = new Vector3(0, GameCons.laserVelocity, 0);
                    numLaser--;
                    laserText.guiText.text = numLaser.ToString();
                    BoardController.statLasersTwo++;
                    Instantiate(laserSound, GameCons.camPos, Quaternion.identity);
                    Invoke("allowLaser", GameCons.laserTimer);
                }

                // Right: same row, player to the right, bot not in the last column.
                if (currentY == playerPos[1] && playerPos[0] > currentX && currentX < (BoardController.stageWidth - 1) && laserShot == true) {
                    laserShot = false;
                    laserClone = Instantiate(laser, new Vector3(transform.position[0] + GameCons.laserPosOffset, transform.position[1] - yOffset, GameCons.laserZ), Quaternion.identity) as GameObject;
                    laserClone.gameObject.SendMessage("setDirection", 1); // 0 UP, 1 RIGHT, 2 DOWN, 3 LEFT
                    laserClone.rigidbody2D.velocity = new Vector3(GameCons.laserVelocity, 0, 0);
                    numLaser--;
                    laserText.guiText.text = numLaser.ToString();
                    BoardController.statLasersTwo++;
                    Instantiate(laserSound, GameCons.camPos, Quaternion.identity);
                    Invoke("allowLaser", GameCons.laserTimer);
                }

                // Down: same column, player below, bot not in the bottom row.
                if (currentX == playerPos[0] && currentY > playerPos[1] && currentY > 0 && laserShot == true) {
                    laserShot = false;
                    laserClone = Instantiate(laser, new Vector3(transform.position[0], transform.position[1] - GameCons.laserPosOffset - yOffset, GameCons.laserZ), Quaternion.identity) as GameObject;
                    laserClone.transform.Rotate(new Vector3(0, 0, -90));
                    laserClone.gameObject.SendMessage("setDirection", 2); // UP 0, RIGHT 1, DOWN 2, LEFT 3
                    laserClone.rigidbody2D.velocity = new Vector3(0, (-1) * GameCons.laserVelocity, 0);
                    numLaser--;
                    laserText.guiText.text = numLaser.ToString();
                    BoardController.statLasersTwo++;
                    Instantiate(laserSound, GameCons.camPos, Quaternion.identity);
                    Invoke("allowLaser", GameCons.laserTimer);
                }

                // Left: same row, player to the left, bot not in the first column.
                if (currentY == playerPos[1] && currentX > playerPos[0] && currentX > 0 && laserShot == true) {
                    laserShot = false;
                    laserClone = Instantiate(laser, new Vector3(transform.position[0] - GameCons.laserPosOffset, transform.position[1] - yOffset, GameCons.laserZ), Quaternion.identity) as GameObject;
                    laserClone.transform.Rotate(new Vector3(0, 0, 180));
                    laserClone.gameObject.SendMessage("setDirection", 3); // 0 UP, 1 RIGHT, 2 DOWN, 3 LEFT
                    laserClone.rigidbody2D.velocity = new Vector3((-1) * GameCons.laserVelocity, 0, 0);
                    numLaser--;
                    laserText.guiText.text = numLaser.ToString();
                    BoardController.statLasersTwo++;
                    Instantiate(laserSound, GameCons.camPos, Quaternion.identity);
                    Invoke("allowLaser", GameCons.laserTimer);

                }

                
            }  

            Debug.Log(GameCons.botMovingCooldown);
            // Each mode first tries a goal-directed step and falls back to a random one when that
            // chose nothing. If every attempt fails, moved stays false and the cooldown, still
            // expired, lets the next frame try again.
            if (moveCooldown <= 0 && finishMoving == true && action == true) {
                Debug.Log(moveState);
                if (moveState == 1) {
                    // chase player 1
                    moveShortestDist();
                    if (!moved) {
                        moveRandom();
                    }
                }

                // Fleeing falls back only to bomb-free squares, which can leave the bot standing
                // still.
                if (moveState == 2) {
                    // run away from player 1 while holding the trophy
                    moveFarthestDist();
                    if (!moved) {
                        moveRandomNoBombs();
                    }
                }

                if (moveState == 3) {
                    // collect the carrot
                    moveTowardsTrophy();
                    if (!moved) {
                        moveRandom();
                    }
                }

                // Roaming prefers an open diagonal that the bot doesn't own, then such an
                // orthogonal square, then any in-bounds neighbour even if it holds a bomb.
                if (moveState == 5) {

                    moveRandomDiagonal();
                    if (!moved) {
                        moveRandomSideway();
                    }
                    if (!moved) {
                        moveRandom();
                    }
                }
            }
            

            // Compared before this frame's increment, so the win is sent on the frame after the
            // timer crosses the limit.
            if (trophyTimer >= GameCons.trophyTimer) {
                boardController.SendMessage("win", 2);
            }

            if (holdingTrophy) {
                trophyTimer += Time.deltaTime;
            }

            // Progress from 0 to 100 for the bar.
            cooldownBar.SendMessage("setCDBar", findCooldownRatio(moveCooldown, moveInitialCD));
        }
    }

    /// <summary>
    /// Mirrors the sprite by negating the x scale; callers flip only when the facing must change,
    /// which keeps facingLeft in step with the scale.
    /// </summary>
    void FlipSprite()
    {
        facingLeft = !facingLeft;
        Vector3 currentScale = transform.localScale;
        currentScale.x *= -1;
        transform.localScale = currentScale;
    }

    /// <summary>
    /// setStartCoorX must be called before setStartCoorY, because only the latter places the bot,
    /// using whatever currentX then holds.
    /// </summary>
    public void setStartCoorX(int x) {
        currentX = x;
    }

    public void setStartCoorY(int y) {
        currentY = y;
        setCoor(currentX, currentY);
    }

    /// <summary>
    /// Places the bot on a board centred on the world origin, then colours the tile under it. With
    /// an even width of 10, x = -5 + 0.5 + column, so column 0 sits at -4.5 and column 9 at 4.5. z
    /// is set to y plus zOffset, and the move helpers shift y and z together to keep that relation.
    /// </summary>
    public void setCoor(int x, int y) {
        Vector3 pos = transform.position;
        if (BoardController.stageWidth % 2 == 0)
        {
            pos.x = ((BoardController.stageWidth / 2 * -1) + 0.5f) + x;
        }
        else
        {
            pos.x = ((BoardController.stageWidth / 2) * -1) + x;
        }
        if (BoardController.stageHeight % 2 == 0)
        {
            pos.y = ((BoardController.stageHeight / 2 * -1) + 0.5f) + y + yOffset;
        }
        else
        {
            pos.y = ((BoardController.stageHeight / 2) * -1) + y + yOffset;
        }
        pos.z = pos.y + zOffset;
        transform.position = pos;
        colorFloor();
    }

    /// <summary>
    /// The step interval shrinks linearly with owned tiles. For example, defaultCD 0.35 on a 10 by
    /// 10 board with 20 owned tiles and cdMult 0.005 gives 0.35 - 20 * (0.01 - 0.005) = 0.25
    /// seconds. Both fields get the same value, so the bar restarts at 0.
    /// </summary>
    private void setMoveCooldown() {
        moveCooldown = defaultCD - (BoardController.countTile(GameCons.OBJECT_TWO) * ((1f / (BoardController.stageWidth * BoardController.stageHeight)) - GameCons.cdMult));
        moveInitialCD = defaultCD - (BoardController.countTile(GameCons.OBJECT_TWO) * ((1f / (BoardController.stageWidth * BoardController.stageHeight)) - GameCons.cdMult));
    }

    /// <summary>
    /// Returns elapsed cooldown as a percentage: initial 0.25 and current 0.1 give 1 - 0.4 = 0.6,
    /// so 60. Any expired cooldown, including a negative remainder, reports 100.
    /// </summary>
    private int findCooldownRatio(float currentCD, float initialCD) {
        float computedRatio = 1- currentCD / initialCD;
        if (currentCD <= 0) {
            return 100;
        }
        return (int) (100f * computedRatio) ;
    }

    /// <summary>
    /// Raycasts a short distance down on the floor layer and, for a Tile, paints it and records
    /// ownership in BoardController.board at currentX and currentY, so it must run after those are
    /// updated. While carrying the trophy, the bot instead resets tiles to default and OBJECT_ZERO,
    /// wiping ownership along its path.
    /// </summary>
    private void colorFloor() {
        RaycastHit2D hit = Physics2D.Raycast(transform.position, new Vector2(0, -0.2f), 0.2f, GameCons.floorLayerMask);

        if (hit.collider != null)
        {
            if (hit.collider.gameObject.tag == "Tile")
            {
                if (!holdingTrophy)
                {
                    hit.collider.gameObject.SendMessage("colorFloor", color);
                    BoardController.board[currentX, currentY] = GameCons.OBJECT_TWO;
                }
                else if (holdingTrophy)
                {
                    hit.collider.gameObject.SendMessage("colorFloor", "default");
                    BoardController.board[currentX, currentY] = GameCons.OBJECT_ZERO;
                }

            }
        }
    }

    /// <summary>
    /// A collision with player one, detected here only at the end of a bot step, sends both players
    /// to respawn.
    /// </summary>
    private void findPlayer()
    {
        RaycastHit2D hit = Physics2D.Raycast(transform.position, new Vector2(0, -0.2f), 0.2f, GameCons.playerOneLayerMask);
        if (hit.collider != null)
        {
            if (hit.collider.gameObject.tag == "PlayerOne")
            {
                respawn();
                hit.collider.gameObject.SendMessage("respawn");
            }
        }
    }

    /// <summary>
    /// Collects a laser pickup under the bot, adding one shot and telling the pickup to destroy
    /// itself.
    /// </summary>
    private void findLaser() {
        RaycastHit2D hit = Physics2D.Raycast(transform.position, new Vector2(0, -0.2f), 0.2f, GameCons.itemLayerMask);
        if (hit.collider != null)
        {
            if (hit.collider.gameObject.tag == "Laser")
            {
                numLaser++;
                laserText.guiText.text = numLaser.ToString();
                hit.collider.gameObject.SendMessage("destroy");
            }
        }
    }

    /// <summary>
    /// Any object tagged Bomb under the bot explodes, including bombs this bot dropped earlier; the
    /// bot dies, the bomb is destroyed, the camera shakes and the sound plays.
    /// </summary>
    private void findBomb()
    {
        RaycastHit2D hit = Physics2D.Raycast(transform.position, new Vector2(0, -0.2f), 0.2f, GameCons.itemLayerMask);
        if (hit.collider != null)
        {
            if (hit.collider.gameObject.tag == "Bomb")
            {
                Instantiate(explosion, new Vector3(transform.position[0], transform.position[1], transform.position[2] + GameCons.bombZOffset), Quaternion.identity);
                respawn();
                Destroy(hit.collider.gameObject);
                CameraController.startShake(GameCons.shakeTime, 0.5f);
                BoardController.statDeathBombTwo++;
                Instantiate(bombSound, GameCons.camPos, Quaternion.identity);
            }
        }
    }

    /// <summary>
    /// Picking up the trophy starts the hold timer from zero and switches the animator; from the
    /// next frame Update picks mode 2 unless PlayerOneController.holdingTrophy is set.
    /// </summary>
    private void findTrophy()
    {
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
                BoardController.statCarrotsTwo++;
            }
        }
    }

    /// <summary>
    /// Called repeatedly through Start's InvokeRepeating when bombs are enabled.
    /// </summary>
    private void addBomb() {
        numBomb++;
        bombText.guiText.text = numBomb.ToString();
    }

    /// <summary>
    /// Places the bomb slightly below and in front of the bot, then marks the tile underneath with
    /// setBomb; this second raycast uses no layer mask, unlike the others in this class.
    /// </summary>
    private void dropBomb() {
        numBomb--;
        bombText.guiText.text = numBomb.ToString();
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

    /// <summary>
    /// The null check skips the message if the arrow object is gone. Re-enabling action and
    /// scheduling canShoot only here keeps shots at least botArrowAimTime plus arrowCooldown apart.
    /// </summary>
    private void shootArrow() {
        if (arrowClone != null)
        {
            arrowClone.SendMessage("shoot", arrowAngle);
        }
        action = true;
        Invoke("canShoot", GameCons.arrowCooldown);
    }

    /// <summary>
    /// Parks the bot at 2000, 2000, 2000, away from the board, drops a held trophy at the grid
    /// square where the bot died, then waits before spawn. The wait is playerRespawnTimer times
    /// owned tiles, clamped to 0.15 to 3 seconds: at 0.05 per tile, 30 tiles give 1.5 seconds and
    /// 100 tiles give 3.
    /// </summary>
    private void respawn() {
        BoardController.statDeathsTwo++;
        action = false;
        transform.position = new Vector3(2000, 2000, 2000);
        Vector3 trophyRespawnCoor;
        if (holdingTrophy) {
            trophyRespawnCoor = BoardController.getWorldCoor(currentX, currentY);
            trophyRespawnCoor.z = trophyRespawnCoor.y + GameCons.trophyZOffset;
            boardController.SendMessage("respawnTrophy", trophyRespawnCoor);
        }
        holdingTrophy = false;
        anim.SetBool("holdingTrophy", holdingTrophy);

        float respawnTimer = GameCons.playerRespawnTimer * BoardController.countTile(GameCons.OBJECT_TWO);
        if (respawnTimer < .15 )
        {
            respawnTimer = .15f;
        } else if (respawnTimer > 3) {
            respawnTimer = 3.0f;
        }

        Invoke("spawn", respawnTimer);
    }

    /// <summary>
    /// Asks the board to place player 2 again, then keeps action off for
    /// GameCons.playerRespawnMoveTimer more seconds.
    /// </summary>
    private void spawn()
    {
        boardController.SendMessage("respawnPlayer", 2);
        Invoke("allowAction", GameCons.playerRespawnMoveTimer);
    }

    private void allowAction()
    {
        action = true;
    }

    /// <summary>
    /// Scheduled by each move method; ends the step so Update runs its landing checks.
    /// </summary>
    private void allowMoving()
    {
        finishMoving = true;
    }

    private void allowLaser()
    {
        laserShot = true;
    }

    /// <summary>
    /// Five calls move one full tile, 1 unit, along x.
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
    /// The vertical helpers shift y and z by the same amount, so z stays tied to y as setCoor set
    /// it.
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

    /// <summary>
    /// Slides one tile right in five 0.2 steps over 0.1 seconds with a hop: up 0.1 and 0.05, down
    /// 0.05 and 0.1, for zero net height. The step counts as finished only when allowMoving fires
    /// after botMovingCooldown, independent of the animation's length.
    /// </summary>
    private void moveRight()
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
        Invoke("allowMoving", GameCons.botMovingCooldown);
    }

    /// <summary>
    /// Mirror of moveRight with the same hop.
    /// </summary>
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
        Invoke("allowMoving", GameCons.botMovingCooldown);
    }

    /// <summary>
    /// Rises 0.4 + 0.3 + 0.05 + 0.1 + 0.15 = 1 tile over 0.1 seconds.
    /// </summary>
    private void moveUp()
    {
        finishMoving = false;
        Invoke("moveUpVeryBig", 0.02f);
        Invoke("moveUpBig", 0.04f);
        Invoke("moveUpVerySmall", 0.06f);
        Invoke("moveUpSmall", 0.08f);
        Invoke("moveUpKindaSmall", 0.1f);
        Invoke("allowMoving", GameCons.botMovingCooldown);
    }

    /// <summary>
    /// Falls 0.15 + 0.1 + 0.05 + 0.3 + 0.4 = 1 tile, the increments of moveUp in reverse order.
    /// </summary>
    private void moveDown()
    {
        finishMoving = false;
        Invoke("moveDownKindaSmall", 0.02f);
        Invoke("moveDownSmall", 0.04f);
        Invoke("moveDownVerySmall", 0.06f);
        Invoke("moveDownBig", 0.08f);
        Invoke("moveDownVeryBig", 0.1f);
        Invoke("allowMoving", GameCons.botMovingCooldown);
    }

    /// <summary>
    /// Arms the next arrow; Update fires it on the first frame the bot is idle, alive and not
    /// holding the trophy.
    /// </summary>
    private void canShoot() {
        arrowCooldown = true;
    }

    /// <summary>
    /// The sprite turns and direction updates even when the board edge blocks the step; only a real
    /// step changes currentX and sets moved.
    /// </summary>
    private void inputRight()
    {
        if (facingLeft)
        {
            FlipSprite();
        }
        if ( currentX + 1 < BoardController.stageWidth) {
            moveRight();
            currentX++;
            moved = true;
        }
        direction = 1;
    }

    private void inputLeft()
    {
        if (!facingLeft)
        {
            FlipSprite();
        }
        if (currentX - 1 >= 0) {
            moveLeft();
            currentX--;
            moved = true;
        }
        direction = 3;
    }

    /// <summary>
    /// Vertical inputs never flip the sprite; they only set direction, which steers the next arrow.
    /// </summary>
    private void inputUp()
    {
        if (currentY + 1 < BoardController.stageHeight) {
            moveUp();
            currentY++;
            moved = true;
        }
        direction = 0;
    }

    private void inputDown()
    {
        if (currentY - 1 >= 0) {
            moveDown();
            currentY--;
            moved = true;
        }
        direction = 2;
    }

    /// <summary>
    /// Draws neighbours until one is in bounds, ignoring bombs and ownership; it ends as long as
    /// some neighbour lies on the board, which holds on any board larger than one tile.
    /// </summary>
    private void moveRandom(){
        int newSquare = 0;
        bool bounds = true;
        while (bounds) {
            newSquare = Random.Range(0, 8);

            Vector2 pos = getNewSquare(newSquare);
            bounds = checkOOB(pos);
        }

        moveToSquare(newSquare);
    }

    /// <summary>
    /// Moves only if some in-bounds neighbour is free of bombs, then retries until an in-bounds,
    /// bomb-free square comes up.
    /// </summary>
    private void moveRandomNoBombs(){
        // This scan is what lets the loop below end, because the loop starts only when at least
        // one acceptable square exists.
        bool freeSquareFound = false;
        for (int i = 0; i < 8; i ++) {
            Vector2 pos = getNewSquare(i);
            if (!checkOOB(pos) && !BoardController.containsBomb(pos)) {
                freeSquareFound = true;
            }
        }

        if (freeSquareFound) {
            int newSquare = 0;
            bool bounds = true;
            bool bomb = true;
            while (bounds || bomb) {
                bounds = true;
                bomb = true;
                newSquare = Random.Range(0, 8);

                Vector2 pos = getNewSquare(newSquare);

                bounds = checkOOB(pos);
                bomb = BoardController.containsBomb(pos);
            }

            moveToSquare(newSquare);
        }
    }

    /// <summary>
    /// Considers the four diagonals 0, 2, 5 and 7 that are in bounds and bomb-free. If any of them
    /// is marked OBJECT_ONE, only those are accepted; otherwise only OBJECT_ZERO squares are.
    /// Squares the bot already owns are never chosen, and the first scan guarantees the sampling
    /// loop finds a match.
    /// </summary>
    private void moveRandomDiagonal(){
        bool diagOpen1 = false;
        bool diagOpen0 = false;


        Vector2 pos = getNewSquare(0);
        for (int move = 0; move < 4; move ++) {
            if (move == 0) {
                pos = getNewSquare(0);
            } else if (move == 1) {
                pos = getNewSquare(2);
            } else if (move == 2) {
                pos = getNewSquare(5);
            } else if (move == 3) {
                pos = getNewSquare(7);
            }
            if (!checkOOB(pos) && !BoardController.containsBomb(pos)) {
                if (BoardController.board[(int)pos[0],(int)pos[1]] == GameCons.OBJECT_ONE) {
                    diagOpen1 = true;
                } else if (BoardController.board[(int)pos[0],(int)pos[1]] == GameCons.OBJECT_ZERO) {
                    diagOpen0 = true;
                }
            }
        }

        if (diagOpen1 || diagOpen0) {
            bool moveFound = false;

            int newSquare = 0;
            while (!moveFound) {
                // Random.Range with int arguments excludes the upper bound, so values 0 to 3 map
                // in order to the four diagonals.
                newSquare = Random.Range(0, 4);

                if (diagOpen1) {
                    if (newSquare == 0) {
                        pos = getNewSquare(0);
                        if (!checkOOB(pos) && BoardController.board[(int)pos[0],(int)pos[1]] == GameCons.OBJECT_ONE && !BoardController.containsBomb(pos)) {
                            moveToSquare(0);
                            moveFound = true;
                        }
                    } else if (newSquare == 1) {
                        pos = getNewSquare(2);
                        if (!checkOOB(pos) && BoardController.board[(int)pos[0],(int)pos[1]] == GameCons.OBJECT_ONE && !BoardController.containsBomb(pos)) {
                            moveToSquare(2);
                            moveFound = true;
                        }
                    } else if (newSquare == 2) {
                        pos = getNewSquare(5);
                        if (!checkOOB(pos) && BoardController.board[(int)pos[0],(int)pos[1]] == GameCons.OBJECT_ONE && !BoardController.containsBomb(pos)) {
                            moveToSquare(5);
                            moveFound = true;
                        }
                    } else if (newSquare == 3) {
                        pos = getNewSquare(7);
                        if (!checkOOB(pos) && BoardController.board[(int)pos[0],(int)pos[1]] == GameCons.OBJECT_ONE && !BoardController.containsBomb(pos)) {
                            moveToSquare(7);
                            moveFound = true;
                        }
                    }
                } else {
                    if (newSquare == 0) {
                        pos = getNewSquare(0);
                        if (!checkOOB(pos) && BoardController.board[(int)pos[0],(int)pos[1]] == GameCons.OBJECT_ZERO && !BoardController.containsBomb(pos)) {
                            moveToSquare(0);
                            moveFound = true;
                        }
                    } else if (newSquare == 1) {
                        pos = getNewSquare(2);
                        if (!checkOOB(pos) && BoardController.board[(int)pos[0],(int)pos[1]] == GameCons.OBJECT_ZERO && !BoardController.containsBomb(pos)) {
                            moveToSquare(2);
                            moveFound = true;
                        }
                    } else if (newSquare == 2) {
                        pos = getNewSquare(5);
                        if (!checkOOB(pos) && BoardController.board[(int)pos[0],(int)pos[1]] == GameCons.OBJECT_ZERO && !BoardController.containsBomb(pos)) {
                            moveToSquare(5);
                            moveFound = true;
                        }
                    } else if (newSquare == 3) {
                        pos = getNewSquare(7);
                        if (!checkOOB(pos) && BoardController.board[(int)pos[0],(int)pos[1]] == GameCons.OBJECT_ZERO && !BoardController.containsBomb(pos)) {
                            moveToSquare(7);
                            moveFound = true;
                        }
                    }
                }
                
            }
        }

    }


    /// <summary>
    /// Same scheme as moveRandomDiagonal over the orthogonal neighbours 1, 3, 4 and 6.
    /// </summary>
    private void moveRandomSideway(){
        bool conOpen1 = false;
        bool conOpen0 = false;


        Vector2 pos = getNewSquare(1);
        for (int move = 0; move < 4; move ++) {
            if (move == 0) {
                pos = getNewSquare(1);
            } else if (move == 1) {
                pos = getNewSquare(3);
            } else if (move == 2) {
                pos = getNewSquare(4);
            } else if (move == 3) {
                pos = getNewSquare(6);
            }
            if (!checkOOB(pos) && !BoardController.containsBomb(pos)) {
                if (BoardController.board[(int)pos[0],(int)pos[1]] == GameCons.OBJECT_ONE) {
                    conOpen1 = true;
                } else if (BoardController.board[(int)pos[0],(int)pos[1]] == GameCons.OBJECT_ZERO) {
                    conOpen0 = true;
                }
            }
        }

        if (conOpen1 || conOpen0) {
            bool moveFound = false;

            int newSquare = 0;
            while (!moveFound) {
                newSquare = Random.Range(0, 4);

                if (conOpen1) {
                    if (newSquare == 0) {
                        pos = getNewSquare(1);
                        if (!checkOOB(pos) && BoardController.board[(int)pos[0],(int)pos[1]] == GameCons.OBJECT_ONE && !BoardController.containsBomb(pos)) {
                            moveToSquare(1);
                            moveFound = true;
                        }
                    } else if (newSquare == 1) {
                        pos = getNewSquare(3);
                        if (!checkOOB(pos) && BoardController.board[(int)pos[0],(int)pos[1]] == GameCons.OBJECT_ONE && !BoardController.containsBomb(pos)) {
                            moveToSquare(3);
                            moveFound = true;
                        }
                    } else if (newSquare == 2) {
                        pos = getNewSquare(4);
                        if (!checkOOB(pos) && BoardController.board[(int)pos[0],(int)pos[1]] == GameCons.OBJECT_ONE && !BoardController.containsBomb(pos)) {
                            moveToSquare(4);
                            moveFound = true;
                        }
                    } else if (newSquare == 3) {
                        pos = getNewSquare(6);
                        if (!checkOOB(pos) && BoardController.board[(int)pos[0],(int)pos[1]] == GameCons.OBJECT_ONE && !BoardController.containsBomb(pos)) {
                            moveToSquare(6);
                            moveFound = true;
                        }
                    }
                } else {
                    if (newSquare == 0) {
                        pos = getNewSquare(1);
                        if (!checkOOB(pos) && BoardController.board[(int)pos[0],(int)pos[1]] == GameCons.OBJECT_ZERO && !BoardController.containsBomb(pos)) {
                            moveToSquare(1);
                            moveFound = true;
                        }
                    } else if (newSquare == 1) {
                        pos = getNewSquare(3);
                        if (!checkOOB(pos) && BoardController.board[(int)pos[0],(int)pos[1]] == GameCons.OBJECT_ZERO && !BoardController.containsBomb(pos)) {
                            moveToSquare(3);
                            moveFound = true;
                        }
                    } else if (newSquare == 2) {
                        pos = getNewSquare(4);
                        if (!checkOOB(pos) && BoardController.board[(int)pos[0],(int)pos[1]] == GameCons.OBJECT_ZERO && !BoardController.containsBomb(pos)) {
                            moveToSquare(4);
                            moveFound = true;
                        }
                    } else if (newSquare == 3) {
                        pos = getNewSquare(6);
                        if (!checkOOB(pos) && BoardController.board[(int)pos[0],(int)pos[1]] == GameCons.OBJECT_ZERO && !BoardController.containsBomb(pos)) {
                            moveToSquare(6);
                            moveFound = true;
                        }
                    }
                }
                
            }
        }

    }

    /// <summary>
    /// First finds the largest Manhattan distance from any in-bounds neighbour to player one, then
    /// samples up to 30 random neighbours for an in-bounds, bomb-free one at that distance. A
    /// diagonal step counts as two, so with player one at (5,5) and the bot at (3,3) the target is
    /// (2,2), at distance 6. If the draws run out, no step is taken.
    /// </summary>
    private void moveFarthestDist() {
        int maxDistance = 0;
        int curDistance;
        Vector2 pos;

        for (int i = 0; i < 8; i++) {
            pos = getNewSquare(i);

            if (!checkOOB(pos)) {
                curDistance = BoardController.calculateManhattanDistance((int)pos[0], (int)pos[1], PlayerOneController.currentX, PlayerOneController.currentY);
                if (curDistance > maxDistance) {
                    maxDistance = curDistance;
                }
            }
        }

        bool foundMove = false;
        // This second scan tests only distance and bombs; bounds are left to the sampling loop.
        for (int i = 0; i < 8; i++) {
            pos = getNewSquare(i);

            if (BoardController.calculateManhattanDistance((int)pos[0], (int)pos[1], PlayerOneController.currentX, PlayerOneController.currentY) == maxDistance
                && !BoardController.containsBomb(pos)){
                foundMove = true;
            }
            
        }
        int numMoveTries = 0;
        if (foundMove) {
            int newSquare = 0;
            bool bounds = true;
            bool bomb = true;
            bool MDIncorrect = true;
            while ((bounds || bomb || MDIncorrect) && numMoveTries < 30) {
                numMoveTries++;
                bounds = true;
                bomb = true;
                MDIncorrect = true;
                newSquare = Random.Range(0, 8);

                pos = getNewSquare(newSquare);

                bounds = checkOOB(pos);
                bomb = BoardController.containsBomb(pos);
                MDIncorrect = (BoardController.calculateManhattanDistance((int)pos[0], (int)pos[1], PlayerOneController.currentX, PlayerOneController.currentY) != maxDistance);
            }

            if (numMoveTries < 30) {
                moveToSquare(newSquare);
            }
        }

    }


    /// <summary>
    /// Chasing counterpart of moveFarthestDist, where the smallest distance wins: in the same
    /// example the target is (4,4), at distance 2. The starting 1000 is replaced by the first
    /// in-bounds neighbour's distance.
    /// </summary>
    private void moveShortestDist() {
        int minDistance = 1000;
        int curDistance;
        Vector2 pos;

        for (int i = 0; i < 8; i ++) {
            pos = getNewSquare(i);
            if (!checkOOB(pos)) {
                curDistance = BoardController.calculateManhattanDistance((int)pos[0], (int)pos[1], PlayerOneController.currentX, PlayerOneController.currentY);
                if (curDistance < minDistance) {
                    minDistance = curDistance;
                }
            }
        }

        bool foundMove = false;
        for (int i = 0; i < 8; i ++) {
            pos = getNewSquare(i);
            if (BoardController.calculateManhattanDistance((int)pos[0], (int)pos[1], PlayerOneController.currentX, PlayerOneController.currentY) == minDistance
                && !BoardController.containsBomb(pos)){
                foundMove = true;
            }
            
        }
        int numMoveTries = 0;
        if (foundMove) {
            int newSquare = 0;
            bool bounds = true;
            bool bomb = true;
            bool MDIncorrect = true;
            while ((bounds || bomb || MDIncorrect) && numMoveTries < 30) {
                numMoveTries++;
                bounds = true;
                bomb = true;
                MDIncorrect = true;
                newSquare = Random.Range(0, 8);

                pos = getNewSquare(newSquare);

                bounds = checkOOB(pos);
                bomb = BoardController.containsBomb(pos);
                MDIncorrect = (BoardController.calculateManhattanDistance((int)pos[0], (int)pos[1], PlayerOneController.currentX, PlayerOneController.currentY) != minDistance);
            }

            if (numMoveTries < 30) {
                moveToSquare(newSquare);
            }
        }
    }

    /// <summary>
    /// Same search aimed at BoardController.carrotPos, each axis cast to int. The move is taken
    /// whenever the last draw passed all three tests.
    /// </summary>
    private void moveTowardsTrophy() {
        int minDistance = 1000;
        int curDistance;
        Vector2 pos;

        for (int i = 0; i < 8; i ++) {
            pos = getNewSquare(i);
            if (!checkOOB(pos)) {
                curDistance = BoardController.calculateManhattanDistance((int)pos[0], (int)pos[1], (int)BoardController.carrotPos[0], (int)BoardController.carrotPos[1]);
                if (curDistance < minDistance) {
                    minDistance = curDistance;
                }
            }
        }

        bool foundMove = false;
        for (int i = 0; i < 8; i ++) {
            pos = getNewSquare(i);
            if (BoardController.calculateManhattanDistance((int)pos[0], (int)pos[1], (int)BoardController.carrotPos[0], (int)BoardController.carrotPos[1]) == minDistance
                && !BoardController.containsBomb(pos)){
                foundMove = true;
            }
            
        }

        int numMoveTries = 0;
        if (foundMove) {
            int newSquare = 0;
            bool bounds = true;
            bool bomb = true;
            bool MDIncorrect = true;
            while ((bounds || bomb || MDIncorrect) && numMoveTries < 30) {
                numMoveTries++;
                bounds = true;
                bomb = true;
                MDIncorrect = true;
                newSquare = Random.Range(0, 8);

                pos = getNewSquare(newSquare);

                bounds = checkOOB(pos);
                bomb = BoardController.containsBomb(pos);
                MDIncorrect = (BoardController.calculateManhattanDistance((int)pos[0], (int)pos[1], (int)BoardController.carrotPos[0], (int)BoardController.carrotPos[1]) != minDistance);
            }

            if (!(bounds || bomb || MDIncorrect)) {
                moveToSquare(newSquare);
            }
        }
    }

    /// <summary>
    /// Neighbour indices, with y growing upward: 0 1 2 on the row above, 3 and 4 to the left and
    /// right, 5 6 7 on the row below. Indices outside 0 to 7 return (0,0).
    /// </summary>
    private Vector2 getNewSquare(int square) {
        Vector2 pos = new Vector2(0, 0);

        if (square == 0) { // up left
            return new Vector2(currentX - 1, currentY + 1);
        } else if (square == 1) {
            return new Vector2(currentX, currentY + 1);
        } else if (square == 2) {
            return new Vector2(currentX + 1, currentY + 1);
        } else if (square == 3) {
            return new Vector2(currentX - 1, currentY);
        } else if (square == 4) {
            return new Vector2(currentX + 1, currentY);
        } else if (square == 5) {
            return new Vector2(currentX - 1, currentY - 1);
        } else if (square == 6) {
            return new Vector2(currentX, currentY - 1);
        } else if (square == 7) {
            return new Vector2(currentX + 1, currentY - 1);
        }

        return pos;
    }

    /// <summary>
    /// Returns true when the square is off the board; in bounds means 0 &lt;= x &lt; stageWidth and
    /// 0 &lt;= y &lt; stageHeight.
    /// </summary>
    private bool checkOOB(Vector2 pos) {
        if (pos[0] < BoardController.stageWidth && pos[1] < BoardController.stageHeight && pos[0] >= 0 && pos[1] >= 0) {
            return false;
        } 

        return true;
    }

    /// <summary>
    /// A diagonal is two input calls, vertical first and then horizontal, so direction ends
    /// horizontal and both slides animate at once. Every caller passes only in-bounds squares, so
    /// both halves of a diagonal succeed.
    /// </summary>
    private void moveToSquare(int square) {

        if (square == 0) {
            inputUp();
            inputLeft();
        } else if (square == 1) {
            inputUp();
        } else if (square == 2) {
            inputUp();
            inputRight();
        } else if (square == 3) {
            inputLeft();
        } else if (square == 4) {
            inputRight();
        } else if (square == 5) {
            inputDown();
            inputLeft();
        } else if (square == 6) {
            inputDown();
        } else if (square == 7) {
            inputDown();
            inputRight();
        }

    }

}
