/*
 * Drives the main menu. Up and down inputs step a static index from 1 to 4 without wrapping, give
 * the newly selected entry its highlighted sprite, restore the entry left behind and play a switch
 * sound. A confirm input plays the press sound and opens the scene for the index: BotDifficulty,
 * LevelSelection, VariantSelection or HowToPlay. Start puts the highlight on the first entry,
 * zeroes both BoardController scores and loads the two sound prefabs that every step instantiates
 * at GameCons.camPos.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour
{
    /**
    单人菜单选项的精灵图gameObject
    */
    public GameObject singlePlayer;

    /**
    多人菜单选项的精灵图gameObject
     */
    public GameObject multiPlayer;

    /**
    变体菜单选项的精灵图gameObject
    */
    public GameObject variants;

    /**
    玩法说明菜单选项的精灵图gameObject
    */
    public GameObject howToPlay;

    /**
    单人菜单选项的精灵图sprite
    */
    public Sprite singleSprite;

    /**
    单人菜单选项的精灵图sprite（被选中状态）
    */
    public Sprite singleFlashSprite;

    /**
    多人菜单选项的精灵图sprite
    */
    public Sprite multiSprite;

    /**
    多人菜单选项的精灵图sprite（被选中状态）
    */
    public Sprite multiFlashSprite;

    /**
    变体菜单选项的精灵图sprite
    */
    public Sprite variantsSprite;

    /**
    变体菜单选项的精灵图sprite（被选中状态）
    */
    public Sprite variantsFlashSprite;

    /**
    玩法说明菜单选项的精灵图sprite
    */
    public Sprite howToPlaySprite;

    /**
    玩法说明菜单选项的精灵图sprite（被选中状态）
    */
    public Sprite howToPlayFlashSprite;

    /**
    菜单的按钮切换声音
    */
    Object buttonSwitchSound;
    /**
    菜单的按钮选中声音
    */
    Object buttonPressSound;

    /**
    变体选择选项代号
    1：单人
    2：多人
    3：变体
    4：玩法说明（How to Play）
    */
    public static int option;

    // Use this for initialization
    void Start()
    {
        // The index and the four sprites set below start in step; each move swaps only two
        // sprites, so if these disagreed, a wrong highlight would stay visible.
        option = 1;
        singlePlayer.GetComponent<SpriteRenderer>().sprite = singleFlashSprite;
        multiPlayer.GetComponent<SpriteRenderer>().sprite = multiSprite;
        variants.GetComponent<SpriteRenderer>().sprite = variantsSprite;
        howToPlay.GetComponent<SpriteRenderer>().sprite = howToPlaySprite;
        
        // Scores are reset whenever this menu scene starts, so totals held in BoardController do
        // not carry past it.
        BoardController.playerOneScore = 0;
        BoardController.playerTwoScore = 0;

        buttonSwitchSound = Resources.Load("Prefabs/SoundButtonSwitch");
        buttonPressSound = Resources.Load("Prefabs/SoundButtonPress");
    }

    // Update is called once per frame
    void Update()
    {
        // The six moves share one else-if chain and only the first matching branch runs, so one
        // down press on 1 stops at 2 rather than cascading to 4 through the later down branches.
        if((Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.Joystick1Button0)) && option == 1)
        {
            Instantiate(buttonSwitchSound, GameCons.camPos, Quaternion.identity);
            option = 2;
            singlePlayer.GetComponent<SpriteRenderer>().sprite = singleSprite;
            multiPlayer.GetComponent<SpriteRenderer>().sprite = multiFlashSprite;
        }
        else if((Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.Joystick1Button3)) && option == 2)
        {
            Instantiate(buttonSwitchSound, GameCons.camPos, Quaternion.identity);
            option = 1;
            singlePlayer.GetComponent<SpriteRenderer>().sprite = singleFlashSprite;
            multiPlayer.GetComponent<SpriteRenderer>().sprite = multiSprite;
        }
        else if((Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.Joystick1Button0)) && option == 2)
        {
            Instantiate(buttonSwitchSound, GameCons.camPos, Quaternion.identity);
            option = 3;
            multiPlayer.GetComponent<SpriteRenderer>().sprite = multiSprite;
            variants.GetComponent<SpriteRenderer>().sprite = variantsFlashSprite;
        }
        else if((Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.Joystick1Button3)) && option == 3)
        {
            Instantiate(buttonSwitchSound, GameCons.camPos, Quaternion.identity);
            option = 2;
            multiPlayer.GetComponent<SpriteRenderer>().sprite = multiFlashSprite;
            variants.GetComponent<SpriteRenderer>().sprite = variantsSprite;
        }
        else if((Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.Joystick1Button0)) && option == 3)
        {
            // Moving from 3 to 4 highlights How to Play and restores the plain variants sprite.
            Instantiate(buttonSwitchSound, GameCons.camPos, Quaternion.identity);
            option = 4;
            howToPlay.GetComponent<SpriteRenderer>().sprite = howToPlayFlashSprite;
            variants.GetComponent<SpriteRenderer>().sprite = variantsSprite;
        }
        else if((Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.Joystick1Button3)) && option == 4)
        {
            Instantiate(buttonSwitchSound, GameCons.camPos, Quaternion.identity);
            option = 3;
            howToPlay.GetComponent<SpriteRenderer>().sprite = howToPlaySprite;
            variants.GetComponent<SpriteRenderer>().sprite = variantsFlashSprite;
        }

        // Confirm is checked after navigation, so a move and a confirm in the same frame act on
        // the new index.
        if(Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.Joystick1Button1) || Input.GetKeyDown(KeyCode.Joystick1Button2))
        {
            Instantiate(buttonPressSound, GameCons.camPos, Quaternion.identity);
            // Each index opens one scene; an index outside 1 to 4 plays the sound but loads
            // nothing.
            if(option == 1)
            {
                Application.LoadLevel("BotDifficulty");
            }
            else if(option == 2)
            {
                Application.LoadLevel("LevelSelection");
            }
            else if(option == 3)
            {
                Application.LoadLevel("VariantSelection");
            }
            else if(option == 4)
            {
                Application.LoadLevel("HowToPlay");
            }
        }
    }
}
