/*
 * Places the trophy and records where it sits. In Start, if BoardController.trophySpawn is false,
 * setPosition keeps drawing random cells until one is walkable and empty, moves the trophy there
 * with depth set from y plus GameCons.trophyZOffset, and sets the flag. Either way, the trophy's
 * board cell is then stored in BoardController.carrotPos.
 */
using UnityEngine;

public class TrophyController : MonoBehaviour
{
    /**
    是否出现
    */
    bool spawned;

	// Use this for initialization
	void Start ()
    {
        spawned = false;
        if (!BoardController.trophySpawn)
        {
            setPosition();
        }
        /**
        获取奖杯在棋盘上的坐标
        */
        BoardController.carrotPos = BoardController.getBoardPos(transform.position);
	}
	
	// Update is called once per frame
	void Update ()
    {

	}

    /**
    随机奖杯出现的位置
    */
    void setPosition()
    {
        //奖杯不会出现在已经被使用的瓷砖上面
        while (!spawned)
        {
            int x = Random.Range(0, BoardController.stageWidth);
            int y = Random.Range(0, BoardController.stageHeight);
            Vector3 offset = BoardController.getWorldCoor(x, y);
            if (BoardController.canMove(x, y) && BoardController.isTileEmpty(offset))
            {
                offset.z = offset.y + GameCons.trophyZOffset;
                transform.position = offset;
                spawned = true;
            }
        }
        BoardController.trophySpawn = true;
    }
}
