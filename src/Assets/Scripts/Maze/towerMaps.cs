/// <summary>
/// Records which tower scenes the player has reached and shows that progress on a GUI map.
/// ProcessMap turns the loaded scene name into a saved flag globalTowerMap1 to globalTowerMap10. It
/// places the 18 by 16 pixel marker at that scene's fixed offset and then calls ShowMapPieces,
/// which enables each map piece whose flag is set. Because flags persist, pieces from earlier
/// visits appear too. towerMapPieces needs ten entries, where index i-1 matches flag i. HideMaps
/// hides every piece and the marker but clears no flags, so the next ProcessMap shows the same set
/// again.
/// </summary>
[System.Serializable]
public class towerMaps : UnityEngine.MonoBehaviour
{
    #region Fields
    public UnityEngine.GameObject[] towerMapPieces;
    public UnityEngine.GUITexture mapMarker;
    #endregion
    #region Methods
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
    }
    public virtual void ProcessMap()
    {
        string levelName = UnityEngine.Application.loadedLevelName;
        // A scene name not listed here sets no flag and shows neither marker nor pieces.
        switch (levelName)
        {
            case "TowerEntranceV4":
                UnityEngine.PlayerPrefs.SetInt("globalTowerMap1", 1);
                ShowMarker(-375, -123);
                this.ShowMapPieces();
                break;
            case "TowerThrone":
                UnityEngine.PlayerPrefs.SetInt("globalTowerMap2", 1);
                ShowMarker(-325, -123);
                this.ShowMapPieces();
                break;
            case "TowerSkyLab":
                UnityEngine.PlayerPrefs.SetInt("globalTowerMap3", 1);
                ShowMarker(-275, -123);
                this.ShowMapPieces();
                break;
            case "TowerLowerHub":
                UnityEngine.PlayerPrefs.SetInt("globalTowerMap4", 1);
                ShowMarker(-195, -123);
                this.ShowMapPieces();
                break;
            case "TowerWall":
                UnityEngine.PlayerPrefs.SetInt("globalTowerMap5", 1);
                ShowMarker(-115, -123);
                this.ShowMapPieces();
                break;
            case "TowerPowerBall":
                UnityEngine.PlayerPrefs.SetInt("globalTowerMap6", 1);
                ShowMarker(-55, -123);
                this.ShowMapPieces();
                break;
            // TowerFactory uses the same x as TowerPowerBall (-55) but sits 45 pixels lower, at
            // -168.
            case "TowerFactory":
                UnityEngine.PlayerPrefs.SetInt("globalTowerMap7", 1);
                ShowMarker(-55, -168);
                this.ShowMapPieces();
                break;
            case "TowerPassageWay":
                UnityEngine.PlayerPrefs.SetInt("globalTowerMap8", 1);
                ShowMarker(-115, -168);
                this.ShowMapPieces();
                break;
            case "TowerMineLift":
                UnityEngine.PlayerPrefs.SetInt("globalTowerMap9", 1);
                ShowMarker(-275, -165);
                this.ShowMapPieces();
                break;
            case "TowerMine":
                UnityEngine.PlayerPrefs.SetInt("globalTowerMap10", 1);
                ShowMarker(-230, -225);
                this.ShowMapPieces();
                break;
        }
    }
    public virtual void HideMaps()
    {
        foreach (UnityEngine.GameObject map in towerMapPieces)
        {
            // Every entry must have a GUITexture, or this loop throws before the marker is hidden.
            map.guiTexture.enabled = false;
        }
        mapMarker.guiTexture.enabled = false;
    }
    public virtual void ShowMarker(float xVal, float yVal)
    {
        mapMarker.guiTexture.enabled = true;
        // The width and height stay fixed at 18 by 16; only the position changes per scene.
        mapMarker.guiTexture.pixelInset = new UnityEngine.Rect(xVal, yVal, 18, 16);
    }
    public virtual void ShowMapPieces()
    {
        // GetInt without a default returns 0 for a missing key, so scenes never visited stay
        // hidden. This method only enables pieces and never disables them.
        if (UnityEngine.PlayerPrefs.GetInt("globalTowerMap1") == 1)
        {
            towerMapPieces[0].guiTexture.enabled = true;
        }
        if (UnityEngine.PlayerPrefs.GetInt("globalTowerMap2") == 1)
        {
            towerMapPieces[1].guiTexture.enabled = true;
        }
        if (UnityEngine.PlayerPrefs.GetInt("globalTowerMap3") == 1)
        {
            towerMapPieces[2].guiTexture.enabled = true;
        }
        if (UnityEngine.PlayerPrefs.GetInt("globalTowerMap4") == 1)
        {
            towerMapPieces[3].guiTexture.enabled = true;
        }
        if (UnityEngine.PlayerPrefs.GetInt("globalTowerMap5") == 1)
        {
            towerMapPieces[4].guiTexture.enabled = true;
        }
        if (UnityEngine.PlayerPrefs.GetInt("globalTowerMap6") == 1)
        {
            towerMapPieces[5].guiTexture.enabled = true;
        }
        if (UnityEngine.PlayerPrefs.GetInt("globalTowerMap7") == 1)
        {
            towerMapPieces[6].guiTexture.enabled = true;
        }
        if (UnityEngine.PlayerPrefs.GetInt("globalTowerMap8") == 1)
        {
            towerMapPieces[7].guiTexture.enabled = true;
        }
        if (UnityEngine.PlayerPrefs.GetInt("globalTowerMap9") == 1)
        {
            towerMapPieces[8].guiTexture.enabled = true;
        }
        if (UnityEngine.PlayerPrefs.GetInt("globalTowerMap10") == 1)
        {
            towerMapPieces[9].guiTexture.enabled = true;
        }
    }
    public virtual void Main()
    {
    }
    #endregion
}
