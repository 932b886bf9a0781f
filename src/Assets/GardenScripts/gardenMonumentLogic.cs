/*
 * Spawns a seagull prefab at a fixed point once the life temple has been activated.
 */
using UnityEngine;

[System.Serializable]
public class gardenMonumentLogic : MonoBehaviour
{
    public GameObject seagullPrefab;

    void  Start (){
        if(PlayerPrefs.GetInt("globalGardenTempleLife",0) == 1){
            Instantiate(seagullPrefab,new Vector3(-35,48,0),Quaternion.identity);
        }
    }

    void Update (){
    }
}
