    /*
     * On destroy(), leaves a Dust prefab at the item's position, shifted in depth by
     * GameCons.dustZOffset, then removes the item.
     */
    using UnityEngine;

    public class LaserItem : MonoBehaviour {
        Object dust;
		// Use this for initialization
		void Start () 
        {
            dust = Resources.Load("Prefabs/Dust");
		}
		
		// 激光消失时调用
		void destroy() 
        {
            Instantiate(dust, new Vector3(transform.position[0], transform.position[1], transform.position[2] + GameCons.dustZOffset), Quaternion.identity);
            Destroy(gameObject);
	    }
}
