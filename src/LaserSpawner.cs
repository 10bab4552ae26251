    /*
     * Drops a laser item on a random free board cell once per GameCons.laserCooldown, while the
     * game is not over and the laser option is on. Each frame past the cooldown it tries one
     * random cell. If the board allows moving there and no item or player collider is found at the
     * cell centre, it instantiates the prefab there tilted 35 degrees and restarts the timer.
     */
    using UnityEngine;

    public class LaserSpawner : MonoBehaviour {
        /**
        计时器
        */
        float timer;
        /**
        激光预设对象
        */
        Object laser;
        GameObject cloneLaser;
		// Use this for initialization
		void Start () 
        {
            timer = 0;
            laser = Resources.Load ("Prefabs/LaserItem");
		}
		
		// Update is called once per frame
		void Update () 
        {
            // The timer only resets on a successful spawn, so once the cooldown has passed a new
            // random cell is tried every frame until one fits.
            timer += Time.deltaTime;
            if(timer >= GameCons.laserCooldown && !BoardController.gameOver && GameCons.optionLaser)
            {
                bool canSpawn = true;
                // Integer Random.Range excludes its upper bound, so x runs from 0 to stageWidth -
                // 1.
                int x = Random.Range(0, BoardController.stageWidth);
                int y = Random.Range(0, BoardController.stageHeight);
                if(BoardController.canMove(x, y))
                {
                    Vector3 offset = new Vector3(0, 0, 0);
                    //检测激光放置是否符合要求
                    if(BoardController.stageWidth % 2 == 0)
                    {
                        // Centres the grid on the origin. With an even width of 8, x = 0 gives -4
                        // + 0.5 = -3.5 and x = 7 gives 3.5. With an odd width of 7, integer
                        // division gives -3, so x = 0 to 6 maps to -3 to 3.
                        offset.x = (BoardController.stageWidth/2 * -1) + 0.5f + x;
                    }
                    else
                    {
                        offset.x = (BoardController.stageWidth/2 * -1) + x;
                    }
                    
                    if(BoardController.stageHeight % 2 == 0)
                    {
                        offset.y = (BoardController.stageHeight/2 * -1) + 0.5f + y;
                    }
                    else
                    {
                        offset.y = (BoardController.stageHeight/2 * -1) + y;
                    }
                    // Each check casts a 0.2-unit ray downward from the cell centre against one
                    // layer mask; a hit on the item, player one or player two layer blocks the
                    // spawn.
                    if(Physics2D.Raycast(offset, new Vector2(0, -0.2f), 0.2f, GameCons.itemLayerMask).collider != null)
                    {
                        canSpawn = false;
                    }
                    if(Physics2D.Raycast(offset, new Vector2(0, -0.2f), 0.2f, GameCons.playerOneLayerMask).collider != null)
                    {
                        canSpawn = false;
                    }
                    if (Physics2D.Raycast(offset, new Vector2(0, -0.2f), 0.2f, GameCons.playerTwoLayerMask).collider != null)
                    {
                        canSpawn = false;
                    }
                    if(canSpawn)
                    {
                        // Depth is derived from y plus GameCons.laserItemZOffset, so items lower
                        // on screen get a smaller z.
                        offset.z = offset.y + GameCons.laserItemZOffset;
                        cloneLaser = Instantiate(laser, offset, Quaternion.identity) as GameObject;
                        cloneLaser.transform.Rotate(new Vector3(0, 0, 35));
                        timer = 0;
                    }
                }
            }
		}
}
