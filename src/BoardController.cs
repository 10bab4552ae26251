/*
 * Builds and runs one match stage. Start loads the prefabs, marks blocked cells in the static
 * board grid for the level, and lays floor tiles and wall rows centred on the world origin. It
 * then shades the tiles below blocked cells and schedules player spawning and, when numPlayers is
 * not 0, the trophy. The board, stage size and coordinate helpers are public and static, so any
 * script can convert between cells and world positions. Scores and stats are static too, so they
 * survive scene reloads between rounds. win ends a round, and Update then waits for input to load
 * the next scene.
 */
using UnityEngine;

public class BoardController : MonoBehaviour {

	public static int stageWidth;
	public static int stageHeight;
	/// <summary>
	/// Cell grid indexed [x, y], with y rising upward in world space. -1 marks a blocked cell that
	/// canMove refuses. Start allocates it at 10 by 10 even when the stage later shrinks to 3 by 3.
	/// </summary>
	public static int[,] board;
	public static bool trophySpawn;
	public static bool gameOver;
	/// <summary>
	/// Round wins, kept across scene reloads because they are static. Only the paths that return to
	/// the main menu reset them.
	/// </summary>
	public static int playerOneScore;
	public static int playerTwoScore;

	public static Vector2 carrotPos;

	public int level;
	public int numPlayers;
	public int maxScore;
	public Sprite crystalNotFull;
	public Sprite crystalFull;

	public GUIText winText;

	public GameObject HUD;
	public GUIText pOneStats;
	public GUIText pTwoStats;

	public GameObject playerOne;
	public GameObject playerTwo;

	/// <summary>
	/// Per-player stats, zeroed in Start and shown by win. Deaths by player are derived there, not
	/// stored.
	/// </summary>
	public static int statDeathsOne;
	public static int statDeathBombOne;
	public static int statDeathArrowOne;
	public static int statDeathLaserOne;
	public static int statMovesOne;
	public static int statBombsOne;
	public static int statArrowsOne;
	public static int statLasersOne;
	public static int statCarrotsOne;
	public static int statDeathsTwo;
	public static int statDeathBombTwo;
	public static int statDeathArrowTwo;
	public static int statDeathLaserTwo;
	public static int statMovesTwo;
	public static int statBombsTwo;
	public static int statArrowsTwo;
	public static int statLasersTwo;
	public static int statCarrotsTwo;

	private static float timer;

	private Object tile0;
	private Object tile1;
	private Object tile2;
	private Object tile3;
	private Object tile4;
	private Object wall;
	private Object torch;
	private Object trophy;
	
	private Object crystalEmpty;
	private GameObject pOneCrystalOne;
	private GameObject pOneCrystalTwo;
	private GameObject pOneCrystalThree;
	private GameObject pTwoCrystalOne;
	private GameObject pTwoCrystalTwo;
	private GameObject pTwoCrystalThree;

	/// <summary>
	/// Raises each wall's y by 0.15 above its row so walls sit higher than floor tiles on the same
	/// row. Their z is not changed.
	/// </summary>
	private float wallSpawnVerticalOffset = 0.15f;
	/// <summary>
	/// Corner index 0 to 3 from the latest spawn roll. SpawnPlayersInitial compares against it to
	/// keep player two off player one's corner.
	/// </summary>
	private int randPosSpawn;
	private int playerWin;

	void Start(){
		tile0 = Resources.Load("Prefabs/Tile0");
		tile1 = Resources.Load("Prefabs/Tile1");
		tile2 = Resources.Load("Prefabs/Tile2");
		tile3 = Resources.Load("Prefabs/Tile3");
		tile4 = Resources.Load("Prefabs/Tile4");
		wall = Resources.Load("Prefabs/Wall");
		torch = Resources.Load("Prefabs/Torch");
		trophy = Resources.Load("Prefabs/Trophy");

		crystalEmpty = Resources.Load("Prefabs/CrystalEmpty");
		// Three score crystals per player, 0.5 apart: x -8.5 to -7.5 for player one and 7.5 to 8.5
		// for player two. drawScore swaps their sprites.
		pOneCrystalOne = Instantiate(crystalEmpty, new Vector3(-8.5f, GameCons.crystalHeight, 0), Quaternion.identity) as GameObject;
		pOneCrystalTwo = Instantiate(crystalEmpty, new Vector3(-8, GameCons.crystalHeight, 0), Quaternion.identity) as GameObject;
		pOneCrystalThree = Instantiate(crystalEmpty, new Vector3(-7.5f, GameCons.crystalHeight, 0), Quaternion.identity) as GameObject;
		pTwoCrystalOne = Instantiate(crystalEmpty, new Vector3(7.5f, GameCons.crystalHeight, 0), Quaternion.identity) as GameObject;
		pTwoCrystalTwo = Instantiate(crystalEmpty, new Vector3(8, GameCons.crystalHeight, 0), Quaternion.identity) as GameObject;
		pTwoCrystalThree = Instantiate(crystalEmpty, new Vector3(8.5f, GameCons.crystalHeight, 0), Quaternion.identity) as GameObject;

		statDeathsOne = 0;
		statDeathBombOne = 0;
		statDeathArrowOne = 0;
		statDeathLaserOne = 0;
		statMovesOne = 0;
		statBombsOne = 0;
		statArrowsOne = 0;
		statLasersOne = 0;
		statCarrotsOne = 0;
		statDeathsTwo = 0;
		statDeathBombTwo = 0;
		statDeathArrowTwo = 0;
		statDeathLaserTwo = 0;
		statMovesTwo = 0;
		statBombsTwo = 0;
		statArrowsTwo = 0;
		statLasersTwo = 0;
		statCarrotsTwo = 0;

		carrotPos = new Vector2(0, 0);

		// The board is allocated at full size before any shrink, because setBoard writes indices
		// up to 8.
		stageWidth = 10;
		stageHeight = 10;
		board = new int[stageWidth, stageHeight]; 
		setBoard(level);
		timer = 0;
		gameOver = false;
		trophySpawn = false;
		// The shrink comes after the board and level layout are set. From then on, bounds checks,
		// tile counts and shading only consult the [0..2, 0..2] corner of board.
		if(numPlayers == 0){
			stageWidth = 3;
			stageHeight = 3;
		}
		spawnBoard();

		drawShadowTiles();

		// Players are placed after 0.5 seconds. The trophy waits GameCons.trophySpawnTime, 20
		// seconds.
		Invoke("SpawnPlayersInitial", 0.5f);

		if(numPlayers != 0){
			Invoke("spawnTrophy", GameCons.trophySpawnTime);
		}
		
		// Redraws both crystal rows from the static scores carried over from earlier rounds.
		drawScore(1);
		drawScore(2);
	}

	void Update () {
		if(!gameOver){
			timer += Time.deltaTime;
		}

		if(gameOver){
			// A score of 3 ends the match: scores are cleared and the menu loads. Otherwise the
			// next round reloads the scene chosen by MainMenuController.option and keeps the
			// scores. Any other option value changes nothing.
			if(Input.GetKeyDown(KeyCode.Joystick1Button7) || Input.GetKeyDown(KeyCode.Joystick2Button7) || Input.GetKeyDown(KeyCode.P)){
				if(playerOneScore == 3 || playerTwoScore == 3){
					playerOneScore = 0;
					playerTwoScore = 0;
					Application.LoadLevel("MainMenu");
				} else if(MainMenuController.option == 1){
					Application.LoadLevel("Stage1_Bot");
				} else if(MainMenuController.option == 2){
					Debug.Log("hi " + (playerOneScore + " " + playerTwoScore));
					Application.LoadLevel("Stage" + level);
				}
			}
		}

		// && binds tighter than ||, so this fires on buttons 6 and 7 held on one pad, or on
		// Escape. It is checked every frame, not only after game over.
		if(Input.GetKey(KeyCode.Joystick1Button7) && Input.GetKey(KeyCode.Joystick1Button6) || Input.GetKeyDown(KeyCode.Escape) || Input.GetKey(KeyCode.Joystick2Button7) && Input.GetKey(KeyCode.Joystick2Button6)){
			playerOneScore = 0;
			playerTwoScore = 0;
			Application.LoadLevel("MainMenu");
		}
	}

	void SpawnPlayersInitial(){
		// Random.Range with int arguments excludes the upper bound, so each of corners 0 to 3 is
		// equally likely. Player two rerolls until its corner differs, so two players never start
		// together.
		randPosSpawn = Random.Range(0,4);
		sendInitialCoor(playerOne, randPosSpawn);
		if(numPlayers == 2){
			int randPlayerSecond = Random.Range(0,4);
			while(randPosSpawn == randPlayerSecond){
				randPlayerSecond = Random.Range(0,4);
			}
			sendInitialCoor(playerTwo, randPlayerSecond);
		}
	}

	/// <summary>
	/// Level 2 blocks a 2 by 2 square inside each corner. Level 3 blocks two 2-cell bars on rows 1
	/// and 8 and a 4-cell bar on columns 1 and 8. Other levels leave the new grid all 0. These
	/// cells match the walls spawnHorizontal places; for example, cell [7, 1] is world (2.5, -3.5).
	/// </summary>
	private void setBoard(int lvl){
		if(lvl == 2){
			board[1, 1] = -1;
			board[1, 2] = -1;
			board[2, 1] = -1;
			board[2, 2] = -1;

			board[7, 1] = -1;
			board[8, 1] = -1;
			board[7, 2] = -1;
			board[8, 2] = -1;
			
			board[1, 7] = -1;
			board[2, 7] = -1;
			board[1, 8] = -1;
			board[2, 8] = -1;

			board[7, 7] = -1;
			board[8, 7] = -1;
			board[7, 8] = -1;
			board[8, 8] = -1;

		} else if(lvl == 3){
			board[2,1] = -1;
			board[3,1] = -1;
			board[6,1] = -1;
			board[7,1] = -1;

			board[1,3] = -1;
			board[1,4] = -1;
			board[1,5] = -1;
			board[1,6] = -1;

			board[2,8] = -1;
			board[3,8] = -1;
			board[6,8] = -1;
			board[7,8] = -1;

			board[8,3] = -1;
			board[8,4] = -1;
			board[8,5] = -1;
			board[8,6] = -1;
		}
	}

	/// <summary>
	/// Rows go from bottom to top, with a wall row below and above. At height 10 the floor rows
	/// span y -4.5 to 4.5 and the walls sit at -5.5 and 5.5. At height 3 the rows are -1, 0 and 1,
	/// with walls at -2 and 2, matching getWorldCoor.
	/// </summary>
	private void spawnBoard(){
		if(stageHeight % 2 == 0){
			spawnWallsRow(-1 * (stageHeight / 2) - 1 + 0.5f);
			for(int s = -1 * (stageHeight / 2); s < (stageHeight / 2); s++){
				spawnHorizontal(s + 0.5f);
			}
			spawnWallsRow((stageHeight / 2) + 0.5f);
		} else {
			spawnWallsRow(-1 * (stageHeight / 2) - 1);
			for(int s = -1 * (stageHeight / 2) - 1; s < (stageHeight / 2); s++){
				spawnHorizontal(s + 1);
			}
			spawnWallsRow((stageHeight / 2) + 1);
		}
	}

	/// <summary>
	/// Tiles of the row at y are placed in mirrored pairs at plus and minus (s + 0.5) for each half
	/// column s.
	/// </summary>
	private void spawnHorizontal(float y){
		Object randomTile;
		// Each object's z equals its y, so lower rows get smaller z. At width 10, tiles span x
		// ±0.5 to ±4.5 and the side walls sit at ±5.5.
		if(stageWidth % 2 == 0){
			for(int s = 0; s < (stageWidth / 2); s++){
				// Level 2 walls go at y ±2.5 and ±3.5 with x ±2.5 and ±3.5, the cells setBoard
				// blocks. No continue follows, so a floor tile is also spawned there.
				if(level == 2){
					if((y == -3.5f || y == -2.5f || y == 2.5f || y == 3.5f) && (s == 2 || s == 3)){
						randomTile = randTile();
						Instantiate(wall, new Vector3(s + 0.5f, y + wallSpawnVerticalOffset, y), Quaternion.identity);
								
						randomTile = randTile();
						Instantiate(wall, new Vector3((-1) * (s + 0.5f), y + wallSpawnVerticalOffset, y), Quaternion.identity);
					}
				}
				if(level == 3){
					// Level 3 walls go at y ±3.5 with x ±1.5 and ±2.5, and on the four middle rows
					// at x ±3.5. The continue skips the floor tile for these cells.
					if((y == -3.5f && (s == 1 || s == 2)) || (y == 3.5f && (s == 1 || s == 2)) || ((y == 0.5f || y == 1.5f || y == -0.5f || y == -1.5f) && s == 3)){
						randomTile = randTile();
						Instantiate(wall, new Vector3(s + 0.5f, y + wallSpawnVerticalOffset, y), Quaternion.identity);
						
						randomTile = randTile();
						Instantiate(wall, new Vector3((-1) * (s + 0.5f), y + wallSpawnVerticalOffset, y), Quaternion.identity);
						continue;
					}
				}

				
				randomTile = randTile();
				Instantiate(randomTile, new Vector3(s + 0.5f, y, y), Quaternion.identity);

				randomTile = randTile();
				Instantiate(randomTile, new Vector3((-1) * (s + 0.5f), y, y), Quaternion.identity);
			}

			Instantiate(wall, new Vector3((stageWidth / 2) + 0.5f, y + wallSpawnVerticalOffset, y), Quaternion.identity);
			Instantiate(wall, new Vector3((-1) * ((stageWidth / 2) + 0.5f), y + wallSpawnVerticalOffset, y), Quaternion.identity);

		} else {
			// At width 3 this gives a centre tile at x 0, a pair at ±1 and side walls at ±2. Level
			// walls are not placed in this branch.
			randomTile = randTile();
			Instantiate(randomTile, new Vector3(0, y, y), Quaternion.identity);

			for(int s = 0; s < (stageWidth / 2); s++){
				randomTile = randTile();
				Instantiate(randomTile, new Vector3(s + 1, y, y), Quaternion.identity);

				randomTile = randTile();
				Instantiate(randomTile, new Vector3((-1) * (s + 1), y, y), Quaternion.identity);
			}

			Instantiate(wall, new Vector3((stageWidth / 2) + 1, y + wallSpawnVerticalOffset ,y), Quaternion.identity);
			Instantiate(wall, new Vector3((-1) * ((stageWidth / 2) + 1), y + wallSpawnVerticalOffset, y), Quaternion.identity);
		}
	}

	private Object randTile(){
		// Random.Range(0, 5) returns 0 to 4, so each of the five floor prefabs has a one in five
		// chance.
		int rand = Random.Range(0, 5);
		if(rand == 0){
			return tile0;
		}
		if(rand == 1){
			return tile1;
		}
		if(rand == 2){
			return tile2;
		}
		if(rand == 3){
			return tile3;
		}
		if(rand == 4){
			return tile4;
		}

		//shouldnt reach here
		return tile0;
	}

	private void spawnWallsRow(float y){
		if(stageWidth % 2 == 0){
			// The inclusive bound adds one pair beyond the floor row, so the wall row also covers
			// the corners. At width 10 it runs from x ±0.5 to ±5.5.
			for(int s = 0; s <= stageWidth / 2; s++){
				Instantiate(wall, new Vector3(s + 0.5f, y + wallSpawnVerticalOffset, y), Quaternion.identity);
				Instantiate(wall, new Vector3((-1) * (s + 0.5f), y + wallSpawnVerticalOffset, y), Quaternion.identity);

				// The C# remainder keeps the sign of the dividend, so s = 0 gives -1 and no torch.
				// Torches go at s = 1 and 4, which is x ±1.5 and ±4.5.
				if((s - 1) % 3 == 0){
					Instantiate(torch, new Vector3(s + 0.5f, y + GameCons.torchYOffset, y + GameCons.torchZOffset), Quaternion.identity);
					Instantiate(torch, new Vector3((-1) * (s + 0.5f), y + GameCons.torchYOffset, y + GameCons.torchZOffset), Quaternion.identity);
				}
			}
		} else {
			// A centre wall at 0, then pairs from ±1 to ±(width / 2 + 1). At width 3 that is ±1
			// and ±2, with torches at even s, so only at ±1.
			Instantiate(wall, new Vector3(0, y + wallSpawnVerticalOffset, y), Quaternion.identity);
			for(int s = 0; s <= stageWidth / 2; s++){
				Instantiate(wall, new Vector3(s + 1, y + wallSpawnVerticalOffset, y), Quaternion.identity);
				Instantiate(wall, new Vector3((-1) * (s + 1), y + wallSpawnVerticalOffset, y), Quaternion.identity);

				if(s % 2 == 0){
					Instantiate(torch, new Vector3(s + 1, y + GameCons.torchYOffset, y + GameCons.torchZOffset), Quaternion.identity);
					Instantiate(torch, new Vector3((-1) * (s + 1), y + GameCons.torchYOffset, y + GameCons.torchZOffset), Quaternion.identity);
				}
			}
		}
	}

	private void drawShadowTiles(){
		// Tints to 60 percent grey the tile of each top-row cell and of each cell whose upper
		// neighbour is -1. The top-row test comes first so board[x, y + 1] is never read past the
		// last row.
		for(int y = 0; y < stageHeight; y++){
			for(int x = 0; x < stageWidth; x++){
				if(y == stageHeight - 1){
					Vector3 pos = getWorldCoor(x, y);
					// Zero-direction ray of length 0.1 from the cell centre, limited to the floor
					// layer. Only colliders tagged Tile are tinted.
					RaycastHit2D hit = Physics2D.Raycast(pos, new Vector2(0.0f, 0), 0.1f, GameCons.floorLayerMask);
					if(hit.collider != null){
						if(hit.collider.tag == "Tile"){
							hit.collider.gameObject.GetComponent<SpriteRenderer>().color = new Color(0.6f, 0.6f, 0.6f);
						}
					}
				} else if(board[x, y + 1] == -1){
					Vector3 pos = getWorldCoor(x, y);
					RaycastHit2D hit = Physics2D.Raycast(pos, new Vector2(0.0f, 0), 0.1f, GameCons.floorLayerMask);
					if(hit.collider != null){
						if(hit.collider.tag == "Tile"){
							hit.collider.gameObject.GetComponent<SpriteRenderer>().color = new Color(0.6f, 0.6f, 0.6f);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Sends a corner as setStartCoorX and setStartCoorY messages. Corner 0 is (0, 0), 1 is (width
	/// - 1, 0), 2 is (0, height - 1) and 3 is (width - 1, height - 1); at 10 by 10, corner 3 is (9,
	/// 9). Other values send nothing.
	/// </summary>
	private void sendInitialCoor(GameObject player, int spawn){
		if(spawn == 0){
			player.SendMessage("setStartCoorX", 0);
			player.SendMessage("setStartCoorY", 0);
		} else if(spawn == 1){
			player.SendMessage("setStartCoorX", stageWidth - 1);
			player.SendMessage("setStartCoorY", 0);
		} else if(spawn == 2){
			player.SendMessage("setStartCoorX", 0);
			player.SendMessage("setStartCoorY", stageHeight - 1);
		} else if(spawn == 3){
			player.SendMessage("setStartCoorX", stageWidth - 1);
			player.SendMessage("setStartCoorY", stageHeight - 1);
		}
	}

	/// <summary>
	/// Scans only the current stage size, not the whole array; for example, a 3 by 3 stage checks 9
	/// cells.
	/// </summary>
	public static int countTile(int tileValue){
		int count = 0;
		for(int y = 0; y < stageHeight; y++){
			for(int col = 0; col < stageWidth; col++){
				if(board[col, y] == tileValue){
					count++;
				}
			}
		}

		return count;
	}

	public void respawnPlayer(int player){
		// Unlike SpawnPlayersInitial, this roll does not avoid the other player's corner.
		randPosSpawn = Random.Range(0,4);

		if(player == 1){
			sendInitialCoor(playerOne, randPosSpawn);
		} else if(player == 2){
			sendInitialCoor(playerTwo, randPosSpawn);
		}
	}

	/// <summary>
	/// Board cell to world centre, with the board centred on the origin. Integer division halves
	/// the size first. At width 10, x 0 becomes -5 + 0.5 = -4.5 and x 9 becomes 4.5; at width 3, x
	/// 0 becomes -1.
	/// </summary>
	public static Vector3 getWorldCoor(float x, float y){
		Vector3 pos = new Vector3(0, 0 ,0);

		if(stageWidth % 2 == 0){
			pos.x = ((stageWidth / 2) *-1 + 0.5f + x);
		} else {
			pos.x = ((stageWidth / 2) *-1 + x);
		}

		if(stageHeight % 2 == 0){
			pos.y = ((stageHeight / 2) * -1 + 0.5f + y);
		} else {
			pos.y = ((stageHeight / 2) * -1 + y);
		}
		
		return pos;
	}

	/// <summary>
	/// Inverse of getWorldCoor: at width 10, world -4.5 gives -4.5 - 0.5 + 5 = 0. The result is not
	/// rounded, so off-centre positions give fractional cells.
	/// </summary>
	public static Vector2 getBoardPos(Vector3 pos){
		Vector2 boardPos = new Vector2(0, 0);

		if(stageWidth % 2 == 0){
			boardPos[0] = (pos[0] - 0.5f - (stageWidth / 2) * -1);
		} else {
			boardPos[0] = (pos[0] - (stageWidth / 2) * -1);
		}

		if(stageHeight % 2 == 0){
			boardPos[1] = (pos[1] - 0.5f - (stageHeight / 2) * -1);
		} else {
			boardPos[1] = (pos[1] - (stageHeight / 2) * -1);
		}
		
		return boardPos;
	}

	public static bool isTileEmpty(Vector3 coor){
		// Three short rays from coor, on the item, player one and player two layers. The cell
		// counts as empty only if none of them hits. Blocked cells are not checked here.
		RaycastHit2D hit = Physics2D.Raycast(coor, new Vector2(0f, -0.2f), 0.2f, GameCons.itemLayerMask);
		if (hit.collider != null)
			return false;

		hit = Physics2D.Raycast(coor, new Vector2(0f, -0.2f), 0.2f, GameCons.playerOneLayerMask);
		if (hit.collider != null)
			return false;

		hit = Physics2D.Raycast(coor, new Vector2(0f, -0.2f), 0.2f, GameCons.playerTwoLayerMask);
		if (hit.collider != null)
			return false;
		return true;
	}

	public static bool containsBomb(Vector2 pos){
		// Takes a board cell and converts it to world space first. Only an item tagged Bomb
		// counts; any other item returns false.
		Vector3 coor = getWorldCoor(pos[0], pos[1]);
		RaycastHit2D hit = Physics2D.Raycast(coor, new Vector2(0f, -0.2f), 0.2f, GameCons.itemLayerMask);
		if (hit.collider != null && hit.collider.gameObject.tag == "Bomb"){
			return true;
		}

		return false;
	}

	private void spawnTrophy(){
		// The first trophy is created far off the board, at (-100, -100).
		Instantiate(trophy, new Vector3(-100, -100, 0), Quaternion.identity);
	}

	private void respawnTrophy(Vector3 pos){
		Instantiate(trophy, pos, Quaternion.identity);
	}

	/// <summary>
	/// Setting gameOver freezes the timer and lets Update accept the continue input. When a score
	/// reaches 3, the text shows the winner's count first, for example 3-1.
	/// </summary>
	private void win(int player){
		gameOver = true;
		playerWin = player;

		if(player == 1){
			playerOneScore++;
			drawScore(1);
		} else if(player == 2){
			playerTwoScore++;
			drawScore(2);
		}

		// GUIText x and y are viewport fractions, so the win text sits at the lower centre.
		winText.transform.position = new Vector3(0.5f, 0.2f, -16);
		winText.text = "Player " + playerWin + " won!!\n\nPress Start to Continue";
		if(playerOneScore == 3 || playerTwoScore == 3){
			if(playerWin == 1){
				winText.text = "Player " + playerWin + " wins " + playerOneScore + "-" + playerTwoScore + "!!\n\nPress Start to Continue";
			} else if(playerWin == 2) {
				winText.text = "Player " + playerWin + " wins " + playerTwoScore + "-" + playerOneScore + "!!\n\nPress Start to Continue";
			}
		}

		HUD.transform.position = new Vector3(0, 0, -15);
		pOneStats.transform.position = new Vector3(0.3f, 0.9f, -16);
		pTwoStats.transform.position = new Vector3(0.55f, 0.9f, -16);
		// Death by Player is total deaths minus bomb, arrow and laser deaths; for example, 5 - 1 -
		// 2 - 0 = 2.
		pOneStats.text = "Player 1 Stats:\n\nDeath Count: " + statDeathsOne + "\nDeath by Player: " + (statDeathsOne - statDeathBombOne - statDeathArrowOne- statDeathLaserOne) + "\nDeath by Bomb: " + statDeathBombOne + "\nDeath by Arrow: " + statDeathArrowOne + "\nDeath by Laser: " + statDeathLaserOne +"\n\nMoves Count: " + statMovesOne + "\nBombs used: " + statBombsOne + "\nArrows shot: " + statArrowsOne +"\nLasers shot: " + statLasersOne + "\nCarrots picked up: " + statCarrotsOne;
		pTwoStats.text = "Player 2 Stats:\n\nDeath Count: " + statDeathsTwo + "\nDeath by Player: " + (statDeathsTwo - statDeathBombTwo - statDeathArrowTwo- statDeathLaserTwo) + "\nDeath by Bomb: " + statDeathBombTwo + "\nDeath by Arrow: " + statDeathArrowTwo + "\nDeath by Laser: " + statDeathLaserTwo +"\n\nMoves Count: " + statMovesTwo + "\nBombs used: " + statBombsTwo + "\nArrows shot: " + statArrowsTwo +"\nLasers shot: " + statLasersTwo + "\nCarrots picked up: " + statCarrotsTwo;
		Debug.Log("Player " + playerWin + " won!!");
	}

	/// <summary>
	/// Fills as many of the player's crystals as the score, first crystal first. A score outside 0
	/// to 3 leaves the sprites as they were.
	/// </summary>
	private void drawScore(int player){
		if(player == 1){
			if(playerOneScore == 0){
				pOneCrystalOne.GetComponent<SpriteRenderer>().sprite = crystalNotFull;
				pOneCrystalTwo.GetComponent<SpriteRenderer>().sprite = crystalNotFull;
				pOneCrystalThree.GetComponent<SpriteRenderer>().sprite = crystalNotFull;
			} else if(playerOneScore == 1){
				pOneCrystalOne.GetComponent<SpriteRenderer>().sprite = crystalFull;
				pOneCrystalTwo.GetComponent<SpriteRenderer>().sprite = crystalNotFull;
				pOneCrystalThree.GetComponent<SpriteRenderer>().sprite = crystalNotFull;
			} else if(playerOneScore == 2){
				pOneCrystalOne.GetComponent<SpriteRenderer>().sprite = crystalFull;
				pOneCrystalTwo.GetComponent<SpriteRenderer>().sprite = crystalFull;
				pOneCrystalThree.GetComponent<SpriteRenderer>().sprite = crystalNotFull;
			} else if(playerOneScore == 3){
				pOneCrystalOne.GetComponent<SpriteRenderer>().sprite = crystalFull;
				pOneCrystalTwo.GetComponent<SpriteRenderer>().sprite = crystalFull;
				pOneCrystalThree.GetComponent<SpriteRenderer>().sprite = crystalFull;
			}			
		} else if(player == 2){
			if(playerTwoScore == 0){
				pTwoCrystalOne.GetComponent<SpriteRenderer>().sprite = crystalNotFull;
				pTwoCrystalTwo.GetComponent<SpriteRenderer>().sprite = crystalNotFull;
				pTwoCrystalThree.GetComponent<SpriteRenderer>().sprite = crystalNotFull;
			} else if(playerTwoScore == 1){
				pTwoCrystalOne.GetComponent<SpriteRenderer>().sprite = crystalFull;
				pTwoCrystalTwo.GetComponent<SpriteRenderer>().sprite = crystalNotFull;
				pTwoCrystalThree.GetComponent<SpriteRenderer>().sprite = crystalNotFull;
			} else if(playerTwoScore == 2){
				pTwoCrystalOne.GetComponent<SpriteRenderer>().sprite = crystalFull;
				pTwoCrystalTwo.GetComponent<SpriteRenderer>().sprite = crystalFull;
				pTwoCrystalThree.GetComponent<SpriteRenderer>().sprite = crystalNotFull;
			} else if(playerTwoScore == 3){
				pTwoCrystalOne.GetComponent<SpriteRenderer>().sprite = crystalFull;
				pTwoCrystalTwo.GetComponent<SpriteRenderer>().sprite = crystalFull;
				pTwoCrystalThree.GetComponent<SpriteRenderer>().sprite = crystalFull;
			}			
		}
	}

	/// <summary>
	/// For example, (0, 0) to (3, 4) gives 3 + 4 = 7.
	/// </summary>
	public static int calculateManhattanDistance(int x1, int y1, int x2, int y2){
		int xDiff = Mathf.Abs(x1 - x2);
		int yDiff = Mathf.Abs(y1 - y2);

		return xDiff + yDiff;
	}

	public static bool canMove(int x, int y){
		// && short-circuits, so board is only indexed once checkOOB has passed.
		if(!checkOOB(new Vector2(x,y)) && board[x, y] != -1){
			return true;
		}
		return false;
	}

	public static bool checkOOB(Vector2 pos){
		// Bounds come from the current stage size, not the array size. Fractions such as 9.5 at
		// width 10 count as inside.
		if(pos[0] < stageWidth && pos[1] < stageHeight && pos[0] >= 0 && pos[1] >= 0){
			return false;
		}
		return true;
	}
}
