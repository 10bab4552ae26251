/*
 * Tracks whether this floor tile holds a bomb, with the flag cleared on Start. It picks the tile's
 * sprite from the default, red and blue variants, and for player 1 it publishes the flag through
 * the static PlayerOneController.onBomb.
 */
using UnityEngine;

public class Tile4 : MonoBehaviour
{ 
    public Sprite sprite;

    public Sprite redSprite;

    public Sprite blueSprite;

    public bool bomb;
    // Start is called before the first frame update
    void Start()
    {
        bomb = false;
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Matching is exact and case-sensitive; unknown names such as "Red" change nothing.
    /// </summary>
    void colorFloor(string color) {
        if(color == "default") {
            this.transform.GetComponent<SpriteRenderer>().sprite = this.sprite;

        }
        else if (color == "red") {
            this.transform.GetComponent<SpriteRenderer>().sprite = this.redSprite;

        }
        else if (color == "blue") {
            this.transform.GetComponent<SpriteRenderer>().sprite = this.blueSprite;
        }
    }

    void setBomb(bool b) {
        bomb = b;
    }

    void getBomb(int player) {
        if (player == 1) {
            PlayerOneController.onBomb = bomb;
        }
    }
}
