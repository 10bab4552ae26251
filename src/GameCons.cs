/*
 * Holds shared tuning values and constants as public static fields, read without an instance. A
 * change here reaches every reader, and BoardController and CameraController take crystal height,
 * torch offsets, trophy delay, layer masks and camera position from here.
 */
using UnityEngine;

public class GameCons : MonoBehaviour {

	public static string tileSpriteFolder = "Sprites/tile/";

	public static float cdMult = 0;
	/// <summary>
	/// Y of the six score crystals that BoardController places above the board.
	/// </summary>
	public static float crystalHeight = 4.4f;

	public static bool optionBomb = true;
	public static bool optionArrow = true;
	public static bool optionLaser = true;
	public static int optionSpeed = 1;

	public static float bombCooldown = 10.0f;
	public static float bombZOffset = 0.2f;
	public static float bombYOffset = 0.1f;

	public static float arrowYOffset = -0.1f;
	public static float arrowZ = -10.0f;
	public static float collisionTimer = 0.035f;
	public static float arrowCooldown = 5.0f;

	public static float laserVelocity = 20.0f;
	public static float laserZ = -10.0f;
	public static float laserCooldown = 10.0f;
	public static float laserItemZOffset = -0.5f;
	public static float laserPosOffset = 0.5f;
	public static float laserTimer = 0.5f;

	public static float dustZOffset = -0.45f;

	/// <summary>
	/// Offsets from a wall's position to its torch. The z of -0.01 sets the torch just below the
	/// wall's z.
	/// </summary>
	public static float torchZOffset = -0.01f;
	public static float torchYOffset = -0.3f;

	/// <summary>
	/// Seconds after Start before BoardController first creates the trophy when numPlayers is not
	/// 0.
	/// </summary>
	public static float trophySpawnTime = 20.0f; 
	public static float trophyZOffset = -0.5f;
	public static float trophyTimer = 10.0f;

	public static float playerYOffset = 0.2f;
	public static float playerZOffset = -0.9f;
	public static float playerRespawnTimer = 0.1f;
	public static float playerRespawnMoveTimer = 0.3f;

	/// <summary>
	/// Single-layer bitmasks for Physics2D raycasts: 1&lt;&lt;8 is 256 and selects only layer 8,
	/// whose Tile colliders drawShadowTiles tints. The item and player masks select layers 9, 11
	/// and 12 the same way.
	/// </summary>
	public static int floorLayerMask = 1<<8;
	public static int itemLayerMask = 1<<9;
	public static int playerOneLayerMask = 1<<11;
	public static int playerTwoLayerMask = 1<<12;

	/// <summary>
	/// Board cell codes: an unowned tile, player one's and player two's.
	/// </summary>
	public static int OBJECT_ZERO = 0;
	public static int OBJECT_ONE = 1;
	public static int OBJECT_TWO = 2;

	public static float botMovingCooldown = 0.1f;
	public static float botArrowAimTime = 0.05f;
	public static float botLag = 0;

	public static float shakeTime = 0.15f;

	/// <summary>
	/// Resting camera position, which CameraController returns to after a shake.
	/// </summary>
	public static Vector3 camPos = new Vector3(0, 0, -20.0f);
}
