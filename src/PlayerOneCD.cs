using UnityEngine;

public class PlayerOneCD : MonoBehaviour {

	int currentCD;
	public string color;

	// Use this for initialization
	void Start () {
		currentCD = 0;
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Only values that round down to a different multiple of five load a new sprite, so 12 and 14
	/// both show step 10 and reuse the current sprite.
	/// </summary>
	void setCDBar(int x){
		//faz o numero sempre ser múltiplo de 5
		x = (x/5)*5;

		//se x for diferente de currentCd trocamos a sprite para o x novo
		if (x != currentCD) {
			currentCD = x;
			// The path depends on color, so a sprite must exist for every step and color
			// combination used.
			string resource_path = "Sprites/cooldown/cd_"+ currentCD.ToString() + "_" + color;
			transform.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(resource_path);
		}
	}
}
