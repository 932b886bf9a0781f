/*
 * Records which garden scenes have been visited and draws the matching map. ProcessMap looks up
 * the current scene name, stores that scene's PlayerPrefs flag, places the marker GUITexture at
 * the scene's pixel offset, and then enables every map piece whose flag is set. Because flags
 * persist, pieces accumulate across visits. HideMaps turns the pieces and marker off again.
 */
using UnityEngine;

[System.Serializable]
public class gardenMaps : MonoBehaviour
{
    public GameObject[] gardenMapPieces;
    public GUITexture mapMarker;

    void  Start (){
    }

    void Update (){
    }

    /// <summary>
    /// Each listed scene maps to flag N and marker coordinates; an unlisted scene changes nothing.
    /// Example: in GardenBlockWall, globalGardenMap4 becomes 1 and the marker moves to (-120,
    /// -175).
    /// </summary>
    void  ProcessMap (){
        string levelName =Application.loadedLevelName;
        if(levelName == "GardenExternal"){
            PlayerPrefs.SetInt("globalGardenMap1",1);
            ShowMarker(-230,-210);
            ShowMapPieces();
        }else if(levelName == "GardenControlRoom"){
            PlayerPrefs.SetInt("globalGardenMap2",1);
            ShowMarker(-230,-170);
            ShowMapPieces();
        }else if(levelName == "GardenGatewayEarth"){
            PlayerPrefs.SetInt("globalGardenMap3",1);
            ShowMarker(-165,-175);
            ShowMapPieces();
        }else if(levelName == "GardenBlockWall"){
            PlayerPrefs.SetInt("globalGardenMap4",1);
            ShowMarker(-120,-175);
            ShowMapPieces();
        }else if(levelName == "GardenEarthTemple"){
            PlayerPrefs.SetInt("globalGardenMap5",1);
            ShowMarker(-70,-175);
            ShowMapPieces();
        }else if(levelName == "GardenGatewayWater"){
            PlayerPrefs.SetInt("globalGardenMap6",1);
            ShowMarker(-290,-145);
            ShowMapPieces();
        }else if(levelName == "GardenPagodaPath"){
            PlayerPrefs.SetInt("globalGardenMap7",1);
            ShowMarker(-330,-145);
            ShowMapPieces();
        }else if(levelName == "GardenWaterTempleV2"){
            PlayerPrefs.SetInt("globalGardenMap8",1);
            ShowMarker(-380,-145);
            ShowMapPieces();
        }else if(levelName == "GardenGatewayLife"){
            PlayerPrefs.SetInt("globalGardenMap9",1);
            ShowMarker(-230,-110);
            ShowMapPieces();
        }else if(levelName == "GardenMonument"){
            PlayerPrefs.SetInt("globalGardenMap10",1);
            ShowMarker(-230,-80);
            ShowMapPieces();
        }else if(levelName == "GardenLifeTempleV2"){
            PlayerPrefs.SetInt("globalGardenMap11",1);
            ShowMarker(-230,-50);
            ShowMapPieces();
        }else if(levelName == "GardenTower"){
            PlayerPrefs.SetInt("globalGardenMap12",1);
            ShowMarker(-290,-200);
            ShowMapPieces();
        }else if(levelName == "GardenHexPlayfield"){
            PlayerPrefs.SetInt("globalGardenMap13",1);
            ShowMarker(-290,-175);
            ShowMapPieces();
        }
    }

    void  HideMaps (){
        // This is the only place pieces are disabled, because ShowMapPieces only enables them.
        foreach(GameObject map in gardenMapPieces){map.guiTexture.enabled = false;}
        mapMarker.guiTexture.enabled = false;
    }

    void  ShowMarker (float xVal, float yVal){
        mapMarker.guiTexture.enabled = true;
        // The marker is 18 by 16 pixels, offset by the inset from its transform's screen position.
        mapMarker.guiTexture.pixelInset = new Rect(xVal,yVal,18,16);
    }

    void  ShowMapPieces (){
        // Flag N enables gardenMapPieces[N-1], so the array needs at least 13 entries. An unset
        // flag reads as 0 and leaves its piece as it was. ProcessMap writes the current scene's
        // flag first, so that scene's piece always shows.
        if(PlayerPrefs.GetInt("globalGardenMap1")==1){gardenMapPieces[0].guiTexture.enabled = true;}
        if(PlayerPrefs.GetInt("globalGardenMap2")==1){gardenMapPieces[1].guiTexture.enabled = true;}
        if(PlayerPrefs.GetInt("globalGardenMap3")==1){gardenMapPieces[2].guiTexture.enabled = true;}
        if(PlayerPrefs.GetInt("globalGardenMap4")==1){gardenMapPieces[3].guiTexture.enabled = true;}
        if(PlayerPrefs.GetInt("globalGardenMap5")==1){gardenMapPieces[4].guiTexture.enabled = true;}
        if(PlayerPrefs.GetInt("globalGardenMap6")==1){gardenMapPieces[5].guiTexture.enabled = true;}
        if(PlayerPrefs.GetInt("globalGardenMap7")==1){gardenMapPieces[6].guiTexture.enabled = true;}
        if(PlayerPrefs.GetInt("globalGardenMap8")==1){gardenMapPieces[7].guiTexture.enabled = true;}
        if(PlayerPrefs.GetInt("globalGardenMap9")==1){gardenMapPieces[8].guiTexture.enabled = true;}
        if(PlayerPrefs.GetInt("globalGardenMap10")==1){gardenMapPieces[9].guiTexture.enabled = true;}
        if(PlayerPrefs.GetInt("globalGardenMap11")==1){gardenMapPieces[10].guiTexture.enabled = true;}
        if(PlayerPrefs.GetInt("globalGardenMap12")==1){gardenMapPieces[11].guiTexture.enabled = true;}
        if(PlayerPrefs.GetInt("globalGardenMap13")==1){gardenMapPieces[12].guiTexture.enabled = true;}
    }
}
