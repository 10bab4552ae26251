/*
 * Runs the bot difficulty menu. The up and down inputs (or joystick buttons 3 and 0) move a static
 * selection index between 1 and 4, swap the affected entries between their plain and highlighted
 * sprites, and play a switch sound for each step. A left, right, A, D or joystick button 1 or 2
 * press plays the press sound, maps the index to GameCons.botLag and loads the Stage1_Bot scene.
 * Start also zeroes both BoardController scores and loads the two sound prefabs from Resources.
 */
using UnityEngine;

public class BotDifficultyController : MonoBehaviour {
    /**
    简单难度选项的精灵图gameObject
    */
    public GameObject easyDifficulty;

    /**
    普通难度选项的精灵图gameObject
     */
    public GameObject normalDifficulty;

    /**
    困难难度选项的精灵图gameObject
    */
    public GameObject hardDifficulty;

    /**
    疯狂难度选项的精灵图gameObject
    */
    public GameObject insaneDifficulty;

    /**
    简单难度选项的精灵图sprite
    */
    public Sprite easySprite;

    /**
    简单难度选项的精灵图sprite（被选中状态）
    */
    public Sprite easyFlashSprite;

    /**
    普通难度选项的精灵图sprite
    */
    public Sprite normalSprite;

    /**
    普通难度选项的精灵图sprite（被选中状态）
    */
    public Sprite normalFlashSprite;

    /**
    困难难度选项的精灵图sprite
    */
    public Sprite hardSprite;

    /**
    困难难度选项的精灵图sprite（被选中状态）
    */
    public Sprite hardFlashSprite;

    /**
    疯狂难度选项的精灵图sprite
    */
    public Sprite insaneSprite;

    /**
    疯狂难度选项的精灵图sprite（被选中状态）
    */
    public Sprite insaneFlashSprite;

    /**
    菜单的按钮切换声音
    */
    Object buttonSwitchSound;

    /**
    菜单的按钮选中声音
    */
    Object buttonPressSound;

    /**
    难度选择选项代号
    1：easy
    2：normal
    3：hard
    4：insane
    */
    public static int option;

	// Use this for initialization
	void Start ()
    {
        // Selection starts on easy, so only the easy entry gets its highlighted sprite; every
        // later step swaps exactly two sprites, which keeps a single entry highlighted.
        option = 1;
        easyDifficulty.GetComponent<SpriteRenderer>().sprite = easyFlashSprite;
        normalDifficulty.GetComponent<SpriteRenderer>().sprite = normalSprite;
        hardDifficulty.GetComponent<SpriteRenderer>().sprite = hardSprite;
        insaneDifficulty.GetComponent<SpriteRenderer>().sprite = insaneSprite;
        
        BoardController.playerOneScore = 0;
        BoardController.playerTwoScore = 0;

        buttonSwitchSound = Resources.Load("Prefabs/SoundButtonSwitch");
        buttonPressSound = Resources.Load("Prefabs/SoundButtonPress");
	}
	
	// Update is called once per frame
	void Update ()
    {
        // The moves form one else-if chain, so a single key press moves at most one step per
        // frame; as separate ifs, a down press on 1 would reach 2 and then also match the 2-to-3
        // branch. Down on 4 or up on 1 matches nothing, so the selection does not wrap.
        if((Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.Joystick1Button0)) && option == 1)
        {
            Instantiate(buttonSwitchSound, GameCons.camPos, Quaternion.identity);
            option = 2;
            easyDifficulty.GetComponent<SpriteRenderer>().sprite = easySprite;
            normalDifficulty.GetComponent<SpriteRenderer>().sprite = normalFlashSprite;
        }
        else if((Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.Joystick1Button3)) && option == 2)
        {
            Instantiate(buttonSwitchSound, GameCons.camPos, Quaternion.identity);
            option = 1;
            easyDifficulty.GetComponent<SpriteRenderer>().sprite = easyFlashSprite;
            normalDifficulty.GetComponent<SpriteRenderer>().sprite = normalSprite;
        }
        else if((Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.Joystick1Button0)) && option == 2)
        {
            Instantiate(buttonSwitchSound, GameCons.camPos, Quaternion.identity);
            option = 3;
            normalDifficulty.GetComponent<SpriteRenderer>().sprite = normalSprite;
            hardDifficulty.GetComponent<SpriteRenderer>().sprite = hardFlashSprite;
        }
        else if((Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.Joystick1Button3)) && option == 3)
        {
            Instantiate(buttonSwitchSound, GameCons.camPos, Quaternion.identity);
            option = 2;
            normalDifficulty.GetComponent<SpriteRenderer>().sprite = normalFlashSprite;
            hardDifficulty.GetComponent<SpriteRenderer>().sprite = hardSprite;
        }
        else if((Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.Joystick1Button0)) && option == 3)
        {
            // Going from 3 to 4 highlights insane and clears the highlight on hard.
            Instantiate(buttonSwitchSound, GameCons.camPos, Quaternion.identity);
            option = 4;
            insaneDifficulty.GetComponent<SpriteRenderer>().sprite = insaneFlashSprite;
            hardDifficulty.GetComponent<SpriteRenderer>().sprite = hardSprite;
        }
        else if((Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.Joystick1Button3)) && option == 4)
        {
            Instantiate(buttonSwitchSound, GameCons.camPos, Quaternion.identity);
            option = 3;
            insaneDifficulty.GetComponent<SpriteRenderer>().sprite = insaneSprite;
            hardDifficulty.GetComponent<SpriteRenderer>().sprite = hardFlashSprite;
        }

        /**
        选择难度选项
        1：easy：botLag=0.7f
        2：normal：botLag=0.3f
        3：hard：botLag=0.2f
        4：insane：botLag=0f
        */
        if(Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.Joystick1Button1) || Input.GetKeyDown(KeyCode.Joystick1Button2))
        {
            // This runs after the moves above, so if a move and a confirm key arrive in the same
            // frame, the newly chosen index is the one applied.
            Instantiate(buttonPressSound, GameCons.camPos, Quaternion.identity);
            // Each index maps to a lag, for example option 2 sets 0.3 and option 4 sets 0; any
            // other index leaves botLag as it was and still loads the scene.
            if(option == 1)
            {
                GameCons.botLag = 0.7f;
            }
            else if(option == 2)
            {
                GameCons.botLag = 0.3f;
            }
            else if(option == 3)
            {
                GameCons.botLag = 0.2f;
            }
            else if(option == 4)
            {
                GameCons.botLag = 0.0f;
            }
            Application.LoadLevel("Stage1_Bot");
        }
    }
}
