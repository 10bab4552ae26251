/*
 * Swaps the tile's sprite to the default, red or blue version named by colorFloor, and other names
 * change nothing. It keeps a bomb flag, copied into PlayerOneController.onBomb only when getBomb
 * gets player 1.
 */
using UnityEngine;

public class Tile0 : MonoBehaviour 
{
	public Sprite sprite;
	public Sprite redSprite;
	public Sprite blueSprite;

	public bool bomb;

	void Start () 
	{
		bomb = false;
	}

	void Update () 
	{

	}

	void colorFloor(string color)
	{
		if(color == "default")
		{
			transform.GetComponent<SpriteRenderer>().sprite = sprite;
		}
		else if(color == "red")
		{
			transform.GetComponent<SpriteRenderer>().sprite = redSprite;
		}
		else if(color == "blue")
		{
			transform.GetComponent<SpriteRenderer>().sprite = blueSprite;
		}
	}

	void setBomb(bool b)
	{
		bomb = b;
	}

	//for player to check
	void getBomb(int player)
	{
		//player 1
		if(player == 1)
		{
			PlayerOneController.onBomb = bomb;
		}
	}
}
