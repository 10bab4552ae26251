/*
 * Lets two players share one cursor on a 3-by-2 grid of icons to toggle three attack variants and
 * pick one of three speed settings, all stored in static GameCons fields. Start sizes the grid,
 * paints each icon from the current GameCons values and loads two sound prefabs. Update then reads
 * both sticks, moves the cursor at most one cell per frame, plays a sound and shakes the icon it
 * lands on. Button 0 on either joystick changes the GameCons value under the cursor and repaints
 * the matching icons; button 1, the button 6 and 7 pair, or Escape loads the MainMenu scene.
 */
using System;
using UnityEngine;

public class VariantsController : MonoBehaviour {

	public GameObject selected;
	public GameObject iconBomb, iconArrow, iconLaser;
	public GameObject iconSpeedNormal, iconSpeedDouble, iconSpeedInfinite;

	//Sprites links na ihm
	public Sprite iconBombSprite, iconBombOnSprite;
	public Sprite iconArrowSprite, iconArrowOnSprite;
	public Sprite iconLaserSprite, iconLaserOnSprite;

	public Sprite iconSpeedNormalSprite, iconSpeedNormalOnSprite;
	public Sprite iconSpeedDoubleSprite, iconSpeedDoubleOnSprite;
	public Sprite iconSpeedInfiniteSprite, iconSpeedInfiniteOnSprite;

	UnityEngine.Object buttonSwitchSound;
	UnityEngine.Object buttonPressSound;

	/// <summary>
	/// Per-player latches. A stick push moves the cursor once and clears that player's latch, which
	/// is set again only when that stick is back within 0.2 of centre on both axes, so holding a
	/// stick does not repeat moves.
	/// </summary>
	private bool canPushOne, canPushTwo;
	/// <summary>
	/// Grid cells indexed [column,row]; checkOption treats a cell holding -1 as blocked.
	/// </summary>
	private int[,] options;
	private int optionWidth, optionHeight;
	/// <summary>
	/// Cursor column (0 to 2) and row (0 to 1), shared by both players.
	/// </summary>
	private int currentX, currentY;
	private bool moved;


	// Use this for initialization
	void Start () {
		//inicia configurações
		canPushOne = true;	
		canPushTwo = true;
		currentX = 0;
		currentY = 0;
		moved = false;
		optionWidth = 3;
		optionHeight = 2;
		// Row 0 holds the bomb, arrow and laser icons and row 1 the normal, double and infinite
		// speed icons, matching the coordinate branches in Update.
		options = new int[optionWidth,optionHeight];

		//inicia as imagens com o valor atualmente constado em GameCons
        setBombIcon();
        setArrowIcon();
        setLaserIcon();

        setSpeedIcon();

		buttonSwitchSound = Resources.Load("Prefabs/SoundButtonSwitch");
		buttonPressSound = Resources.Load("Prefabs/SoundButtonPress");
	}

	// Update is called once per frame
	void Update () {
		// Reset every frame, so the sound and shake below fire only on a frame where the cursor
		// actually changed.
		moved = false;

		//player 1
		if (!canPushOne && Mathf.Abs(Input.GetAxis("Horizontal"))<=0.2 && Mathf.Abs(Input.GetAxis("Vertical"))<=0.2) {
			allowPushing(1);
		}
		//player 2
		if (!canPushTwo && Mathf.Abs(Input.GetAxis("Horizontal2"))<=0.2 && Mathf.Abs(Input.GetAxis("Vertical2"))<=0.2) {
			allowPushing(2);
		}

		//player 1
		if (canPushOne && Input.GetAxis("Horizontal")>.5 && checkOption(currentX+1,currentY)) {
			canPushOne = false;
			moved = true;
			currentX ++;
		} else if (canPushOne && Input.GetAxis("Horizontal")<-.5 && checkOption(currentX-1,currentY)) {
			canPushOne = false;
			moved = true;
			currentX --;
		} else if (canPushOne && Input.GetAxis("Vertical")>.5 && checkOption(currentX,currentY-1)) {
			canPushOne = false;
			moved = true;
			currentY --;
		} else if (canPushOne && Input.GetAxis("Vertical")<-.5 && checkOption(currentX,currentY+1)) {
			canPushOne = false;
			moved = true;
			currentY ++;
		} else if (canPushTwo && Input.GetAxis("Horizontal2")>.5 && checkOption(currentX+1,currentY)) {
			canPushTwo = false;
			moved = true;
			currentX ++;
		} else if (canPushTwo && Input.GetAxis("Horizontal2")<-.5 && checkOption(currentX-1,currentY)) {
			canPushTwo = false;
			moved = true;
			currentX --;
		} else if (canPushTwo && Input.GetAxis("Vertical2")>.5 && checkOption(currentX,currentY-1)) {
			canPushTwo = false;
			moved = true;
			currentY --;
		} else if (canPushTwo && Input.GetAxis("Vertical2")<-.5 && checkOption(currentX,currentY+1)) {
			canPushTwo = false;
			moved = true;
			currentY ++;
		}

		//caso algum movimento tenha ocorrido ele muda o selected para a nova posição
		if (moved){
			Instantiate(buttonSwitchSound, GameCons.camPos, Quaternion.identity);
			// Cells are 2 units apart, starting from (-6,2). For example, cursor (2,1) gives
			// (-6+4, 2-2) = (-2,0).
			selected.transform.position = new Vector3(-6+currentX*2,2-currentY*2,0.0f);

			//verifica a opção em que esta agora e faz os icones sofrerem shake up
			if(currentX==0 && currentY==0) {
				iconBomb.SendMessage("startShake");
			} else if(currentX==1 && currentY==0) {
				iconArrow.SendMessage("startShake");
			} else if(currentX==2 && currentY==0) {
				iconLaser.SendMessage("startShake");
			} else if(currentX==0 && currentY==1) {
				iconSpeedNormal.SendMessage("startShake");
			} else if(currentX==1 && currentY==1) {
				iconSpeedDouble.SendMessage("startShake");
			} else if(currentX==2 && currentY==1) {
				iconSpeedInfinite.SendMessage("startShake");
			}
		}

		//botão de A
		if (Input.GetKeyDown(KeyCode.Joystick1Button0) || Input.GetKeyDown(KeyCode.Joystick2Button0)) {
			Instantiate(buttonPressSound, GameCons.camPos, Quaternion.identity);

			//faz a troca da variante
			if(currentX==0 && currentY==0) {
				GameCons.optionBomb = !GameCons.optionBomb;
                setBombIcon();
			} else if(currentX==1 && currentY==0) {
				GameCons.optionArrow = !GameCons.optionArrow;
				setArrowIcon();
			} else if(currentX==2 && currentY==0) {
				GameCons.optionLaser = !GameCons.optionLaser;
                setLaserIcon();
			} else if(currentX==0 && currentY==1) {
				GameCons.optionSpeed = 1;
                setSpeedIcon();
			} else if(currentX==1 && currentY==1) {
				GameCons.optionSpeed = 2;
                setSpeedIcon();
			} else if(currentX==2 && currentY==1) {
				GameCons.optionSpeed = 0;
                setSpeedIcon();
			}
		}

		//botão de B
		if (Input.GetKeyDown(KeyCode.Joystick1Button1) || Input.GetKeyDown(KeyCode.Joystick2Button1)) {
			Application.LoadLevel("MainMenu");
		}

		//desvios de tela
		if((Input.GetKey(KeyCode.Joystick1Button6)&&Input.GetKey(KeyCode.Joystick1Button7))||
			(Input.GetKey(KeyCode.Joystick2Button6)&&Input.GetKey(KeyCode.Joystick2Button7))||
			(Input.GetKeyDown(KeyCode.Escape))){
			Application.LoadLevel("MainMenu");
		}
	}

	//permite o jogador se mover novamente
	private void allowPushing(int player) {
		if (player == 1) {
			canPushOne = true;
		} else if (player == 2) {
			canPushTwo = true;
		}
	}

	/// <summary>
	/// Returns true only for a cell inside the optionWidth by optionHeight bounds whose value is
	/// not -1. Out-of-range indexes are rejected before the array is read.
	/// </summary>
	private bool checkOption(int x, int y){
		if (x<0 || x>=optionWidth || y<0 || y>=optionHeight) {
			return false;
		}
		if (options[x,y]==-1) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// This painter and the arrow and laser ones show the On sprite when their GameCons flag is
	/// true and the plain sprite otherwise.
	/// </summary>
	private void setBombIcon(){
		if (GameCons.optionBomb) {
            iconBomb.GetComponent<SpriteRenderer>().sprite =  iconBombOnSprite;
		} else {
            iconBomb.GetComponent<SpriteRenderer>().sprite =  iconBombSprite;
		}
	}

	private void setArrowIcon(){
		if (GameCons.optionArrow) {
            iconArrow.GetComponent<SpriteRenderer>().sprite =  iconArrowOnSprite;
		} else {
            iconArrow.GetComponent<SpriteRenderer>().sprite =  iconArrowSprite;
		}
	}


	private void setLaserIcon(){
		if (GameCons.optionLaser) {
            iconLaser.GetComponent<SpriteRenderer>().sprite =  iconLaserOnSprite;
		} else {
            iconLaser.GetComponent<SpriteRenderer>().sprite =  iconLaserSprite;
		}
	}

	/// <summary>
	/// Clears all three speed icons first so that at most one shows its On sprite. An optionSpeed
	/// other than 0, 1 or 2 leaves all three off.
	/// </summary>
	private void setSpeedIcon(){
        //seta todas como não selecionada por padrão
        iconSpeedNormal.GetComponent<SpriteRenderer>().sprite =  iconSpeedNormalSprite;
        iconSpeedDouble.GetComponent<SpriteRenderer>().sprite =  iconSpeedDoubleSprite;
        iconSpeedInfinite.GetComponent<SpriteRenderer>().sprite =  iconSpeedInfiniteSprite;

        //verifica a velocidade selecionada e troca por selected
        if (GameCons.optionSpeed == 1) {
            iconSpeedNormal.GetComponent<SpriteRenderer>().sprite =  iconSpeedNormalOnSprite;
		} else if (GameCons.optionSpeed == 2) {
            iconSpeedDouble.GetComponent<SpriteRenderer>().sprite =  iconSpeedDoubleOnSprite;
		} else if (GameCons.optionSpeed == 0) {
            iconSpeedInfinite.GetComponent<SpriteRenderer>().sprite =  iconSpeedInfiniteOnSprite;
		}
	}
}
