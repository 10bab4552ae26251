/*
 * Runs the stage selection menu. Up and down inputs move a static index between 1 and 3, swap the
 * sprites of the affected entries and play a switch sound. A confirm input plays the press sound
 * and loads Stage1, Stage2 or Stage3 for that index. Escape, or holding buttons 6 and 7 together
 * on either joystick, returns to MainMenu. Start resets both player scores in BoardController and
 * loads the menu sound prefabs.
 */
using UnityEngine;

public class LevelSelectionController : MonoBehaviour {
    /**
    关卡1选项的精灵图gameObject
    */
    public GameObject stageOne;

    /**
    关卡2选项的精灵图gameObject
     */
    public GameObject stageTwo;

    /**
    关卡3选项的精灵图gameObject
    */
    public GameObject stageThree;

    /**
    关卡1选项的精灵图sprite
    */
    public Sprite stageOneSprite;

    /**
    关卡1选项的精灵图sprite（被选中状态）
    */
    public Sprite stageOneFlashSprite;

    /**
    关卡2选项的精灵图sprite
    */
    public Sprite stageTwoSprite;

    /**
    关卡2选项的精灵图sprite（被选中状态）
    */
    public Sprite stageTwoFlashSprite;

    /**
    关卡3选项的精灵图sprite
    */
    public Sprite stageThreeSprite;

    /**
    关卡3选项的精灵图sprite（被选中状态）
    */
    public Sprite stageThreeFlashSprite;

    /**
    菜单的按钮切换声音
    */
    Object buttonSwitchSound;
    /**
    菜单的按钮选中声音
    */
    Object buttonPressSound;

    /**
    关卡选择选项代号
    1：stage1
    2：stage2
    3：stage3
    */
    public static int option;

	// Use this for initialization
	void Start ()
    {
        // Stage one starts highlighted to match option 1; the sprites set here must agree with the
        // index, since each later move only swaps the two entries it leaves and enters.
        option = 1;
        stageOne.GetComponent<SpriteRenderer>().sprite = stageOneFlashSprite;
        stageTwo.GetComponent<SpriteRenderer>().sprite = stageTwoSprite;
        stageThree.GetComponent<SpriteRenderer>().sprite = stageThreeSprite;
        
        BoardController.playerOneScore = 0;
        BoardController.playerTwoScore = 0;

        buttonSwitchSound = Resources.Load("Prefabs/SoundButtonSwitch");
        buttonPressSound = Resources.Load("Prefabs/SoundButtonPress");
	}
	
	// Update is called once per frame
	void Update ()
    {
        // One else-if chain, so a press moves at most one step per frame; down on 3 and up on 1
        // match no branch, and the index stays put.
        if((Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.Joystick1Button0)) && option == 1)
        {
            Instantiate(buttonSwitchSound, GameCons.camPos, Quaternion.identity);
            option = 2;
            stageOne.GetComponent<SpriteRenderer>().sprite = stageOneSprite;
            stageTwo.GetComponent<SpriteRenderer>().sprite = stageTwoFlashSprite;
        }
        else if((Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.Joystick1Button3)) && option == 2)
        {
            Instantiate(buttonSwitchSound, GameCons.camPos, Quaternion.identity);
            option = 1;
            stageOne.GetComponent<SpriteRenderer>().sprite = stageOneFlashSprite;
            stageTwo.GetComponent<SpriteRenderer>().sprite = stageTwoSprite;
        }
        else if((Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.Joystick1Button0)) && option == 2)
        {
            Instantiate(buttonSwitchSound, GameCons.camPos, Quaternion.identity);
            option = 3;
            stageTwo.GetComponent<SpriteRenderer>().sprite = stageTwoSprite;
            stageThree.GetComponent<SpriteRenderer>().sprite = stageThreeFlashSprite;
        }
        else if((Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.Joystick1Button3)) && option == 3)
        {
            Instantiate(buttonSwitchSound, GameCons.camPos, Quaternion.identity);
            option = 2;
            stageTwo.GetComponent<SpriteRenderer>().sprite = stageTwoFlashSprite;
            stageThree.GetComponent<SpriteRenderer>().sprite = stageThreeSprite;
        }

        if(Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.Joystick1Button1) || Input.GetKeyDown(KeyCode.Joystick1Button2))
        {
            Instantiate(buttonPressSound, GameCons.camPos, Quaternion.identity);
            // An index outside 1 to 3 still plays the press sound but loads nothing.
            if(option == 1)
            {
                Application.LoadLevel("Stage1");
            }
            else if(option == 2)
            {
                Application.LoadLevel("Stage2");
            }
            else if(option == 3)
            {
                Application.LoadLevel("Stage3");
            }
        }
        // && binds tighter than ||, so this reads as (joystick 1 buttons 7 and 6 held) or
        // (joystick 2 buttons 7 and 6 held) or Escape pressed. GetKey checks held state, so the
        // two buttons only have to be down at the same time, not pressed in the same frame.
        if(Input.GetKey(KeyCode.Joystick1Button7) && Input.GetKey(KeyCode.Joystick1Button6) || Input.GetKey(KeyCode.Joystick2Button7) && Input.GetKey(KeyCode.Joystick2Button6) || Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("MainMenu");
        }
	}
}
