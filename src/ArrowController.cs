/*
 * Moves a fired arrow in a straight line and resolves what it touches. shoot sets a fixed-speed
 * velocity, and after GameCons.collisionTimer seconds startCollision arms the trigger checks. Once
 * armed, OnTriggerStay2D either sends respawn to a tagged player, raises that player's arrow death
 * count in BoardController and plays a sound, or, on a wall, leaves a rotated hit effect and
 * removes the arrow.
 */
using UnityEngine;

public class ArrowController : MonoBehaviour
{
    /**
    检测碰撞的触发器指示
    */
    bool collisionCheck;
    /**
    记录射击的角度
    */
    float angleShot;
    /**
    箭矢撞击预设物
    */
    Object arrowHit;
    Object arrowSound;
    GameObject clone;
	// Use this for initialization
	void Start ()
    {
        collisionCheck = false;
        angleShot = 0;
        arrowHit = Resources.Load("Prefabs/ArrowHit");
        arrowSound = Resources.Load("Prefabs/SoundArrow");
	}
	
	// Update is called once per frame
	void Update ()
    {

	}

    /**
    根据角度发射箭矢
    */
    void shoot(float angle)
    {
        // Kept so the wall-hit effect can later be offset and rotated along the same heading.
        angleShot = angle;
        // Speed is always 10 units per second whatever the angle, since cos² + sin² = 1; for
        // example angle 90 gives (0, 10, 0) and angle 180 gives (-10, 0, 0).
        rigidbody2D.velocity = new Vector3(Mathf.Cos(angle * Mathf.Deg2Rad) * 10f, Mathf.Sin(angle * Mathf.Deg2Rad) * 10f, 0);
        //发射时，碰撞计时器，短暂计时后碰撞检测为打开状态
        Invoke("startCollision", GameCons.collisionTimer);
    }

    /**
    开启碰撞检测
    */
    void startCollision()
    {
        collisionCheck = true;
    }

    /**
    箭矢碰撞检查
    */
    void OnTriggerStay2D(Collider2D coll)
    {
        //检测到任意角色（角色）
        if (collisionCheck)
        {
            if (coll.gameObject.tag == "PlayerOne" || coll.gameObject.tag == "PlayerTwo")
            {
                coll.gameObject.SendMessage("respawn");
                if (coll.gameObject.tag == "PlayerOne")
                {
                    BoardController.statDeathArrowOne++;
                    Instantiate(arrowSound, GameCons.camPos, Quaternion.identity);
                }
                else if (coll.gameObject.tag == "PlayerTwo")
                {
                    BoardController.statDeathArrowTwo++;
                    Instantiate(arrowSound, GameCons.camPos, Quaternion.identity);
                }
            }
        }
        //箭矢打到墙壁（Wall）
        if (collisionCheck && coll.gameObject.tag == "Wall")
        {
            // The effect is placed 0.45 units ahead of the arrow along its heading; at angleShot 0
            // that is x + 0.45 with the same y and z.
            clone = Instantiate(arrowHit, new Vector3(transform.position[0] + (0.45f * Mathf.Cos(angleShot * Mathf.Deg2Rad)), transform.position[1] + (0.45f * Mathf.Sin(angleShot * Mathf.Deg2Rad)), transform.position[2]), Quaternion.identity) as GameObject;
            clone.transform.Rotate(new Vector3(0, 0, angleShot));
            Destroy(gameObject);
            // Destroy only takes effect at the end of the frame, so this sound is still spawned
            // after it.
            Instantiate(arrowSound, GameCons.camPos, Quaternion.identity);
        }
    }
}
