    /*
     * Handles a laser beam's contacts on each physics step it overlaps something. On a wall it
     * spawns the ArrowHit prefab, turned to match the beam's direction, and removes the beam. On a
     * floor tile it resets the tile's colour and clears its BoardController.board cell. On a
     * tagged player it sends respawn and counts a laser death.
     */
    using UnityEngine;

    public class LaserController : MonoBehaviour {
        /**
        激光方向（初始为-1未设置）
            0：下
            1：左
            2：右
            3：上
        */
        int direction;
        /**
        激光撞击预设对象
        */
        Object laserHit;
        GameObject clone;
	    // Use this for initialization
	    void Start () 
        {
            direction = -1;
            laserHit = Resources.Load("Prefabs/ArrowHit");
	    }
	
	    // Update is called once per frame
	    void Update () 
        {

	    }

	    void OnTriggerStay2D(Collider2D coll)
	    {
        	//如果激光碰到墙壁（Wall）
        	if(coll.gameObject.tag == "Wall")
        	{
				clone = Instantiate(laserHit, transform.position, Quaternion.identity) as GameObject;
                // Rotation follows direction: 0 turns the effect +90 degrees, 2 turns it -90 and 3
                // turns it 180, while 1 and the unset value -1 leave it unrotated.
                if(direction == 0)
                    clone.transform.Rotate(new Vector3(0, 0, 90));
                else if(direction == 2)
                    clone.transform.Rotate(new Vector3(0, 0, -90));
                else if(direction == 3)
                    clone.transform.Rotate(new Vector3(0, 0, 180));
	        	Destroy(gameObject);
        	}
        	//如果激光碰到地面瓷砖（Tile）
       		if(coll.gameObject.tag == "Tile")
       		{
				coll.gameObject.SendMessage("colorFloor", "default");
            	Vector2 boardPos = BoardController.getBoardPos(coll.gameObject.transform.position);
            	// The tile's world position is mapped to a board cell, and the float components
            	// are cast to int indices.
            	BoardController.board[(int)boardPos[0], (int)boardPos[1]] = GameCons.OBJECT_ZERO;
        	}
        	//如果激光碰到角色（角色）
			if(coll.gameObject.tag == "PlayerOne" || coll.gameObject.tag == "PlayerTwo")
       		{
				coll.gameObject.SendMessage("respawn");
                if(coll.gameObject.tag == "PlayerOne")
                {
                    BoardController.statDeathLaserOne++;
                }
                else if(coll.gameObject.tag == "PlayerTwo")
                {
                    BoardController.statDeathLaserTwo++;
                }
			}
	    }

	    /// <summary>
	    /// Receives the direction code; until this is called, direction stays -1.
	    /// </summary>
	    void setDirection(int dir)
	    {
	        direction = dir;
	    }
}
