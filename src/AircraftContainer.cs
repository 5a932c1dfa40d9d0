/*
 * Keeps each aircraft's lock state, coin value and gold value in a JSON save file under the
 * persistent data path, and mirrors that file in allAirplanesConfig. Awake writes fresh defaults
 * when the app version is newer than the stored one or the file is missing, and otherwise reloads
 * the file. Writes go through the sv object, which is serialized whole over the file, and
 * refreshConfig then reads the file back into allAirplanesConfig. Reading deserializes into the
 * static RootAircraftDataObject.json_data list and copies each entry into a new config object.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Pathfinding.Serialization.JsonFx;


public class AircraftContainer : MonoBehaviour 
{
	/// <summary>
	/// Count of default entries createFile writes; only the first of them is unlocked.
	/// </summary>
	public int m_NumberOfAircrafts; // NUMBER OF PLANES ADDED IN GAME

	public List<AircraftObjectConfig> allAirplanesConfig = new List<AircraftObjectConfig>();
    public static AircraftContainer instance;

    private string data;
    /// <summary>
    /// Write-side buffer whose json_data list is what gets serialized; SaveData edits it in place
    /// by index.
    /// </summary>
    SaveFile sv = new SaveFile();
    public static RootAircraftDataObject obj_AircraftData = new RootAircraftDataObject();


	/// <summary>
	/// Read shape of the save file; json_data is static, so the list read back is shared by every
	/// instance and is what getairplaneObjectDatafromJSON iterates.
	/// </summary>
	public class RootAircraftDataObject
	{
		public static List<AircraftObject> json_data { get; set; }
	}

    public AircraftObject[] Aircrafts;

	void Awake() 
	{
		Debug.Log ("Game Version :: " + PlayerPrefsHelper.getGameVersion ());
        // Parsing Application.version as a float with the invariant culture reads "1.2" as 1.2 on
        // any device locale; a newer build discards the old save and writes fresh defaults.
        if(float.Parse(Application.version, CultureInfo.InvariantCulture) > PlayerPrefsHelper.getGameVersion())
        {
            Debug.Log("SOMETHINGGGGG");
            File.Delete(Application.persistentDataPath + "AircraftsavedData.txt");
            Debug.Log("<color=green>Version Update in Aircraft Container</color>");
            createFile();


            // The first instance becomes the singleton and survives scene loads; a later one
            // returns here without replacing it, after it has already done the file work above.
            if (instance != null)
            {
                return;
            }
            instance = this;
            DontDestroyOnLoad(instance);
            return;
        }
        else
        {
            if (!File.Exists(Application.persistentDataPath + "AircraftsavedData.txt"))
            {
                createFile();
            }
            else
            {
                refreshConfig();
            }
        }

        if (instance != null)
        {
            return;
        }
        instance = this;
        DontDestroyOnLoad(instance);
	}


	/// <summary>
	/// With m_NumberOfAircrafts = 3 this adds "Aircraft 1" unlocked and "Aircraft 2" and "Aircraft
	/// 3" locked, each at 1000 coins and 10 gold. Entries are appended to whatever sv already
	/// holds, the writer opened with append false replaces the file's contents, and refreshConfig
	/// reloads the list from disk.
	/// </summary>
	private void createFile()
	{
		StreamWriter writer = new StreamWriter(Application.persistentDataPath + "AircraftsavedData.txt", false);
		
			for (int i = 0; i < m_NumberOfAircrafts; i++) 
			{
                Debug.Log("i :: " + i);
                int newIndex = i + 1;
				if (i == 0)
                {
                    sv.json_data.Add(new AircraftObjectConfig(false, 1000, 10, "Aircraft " + newIndex));
                }
				else
                {
                    sv.json_data.Add(new AircraftObjectConfig(true, 1000, 10, "Aircraft " + newIndex));
                }
            }

 		data = JsonWriter.Serialize(sv);
        writer.Write(data);
		writer.Close();
		refreshConfig();
	}

	/// <summary>
	/// Clears the lock on every menu aeroplane, passes the active plane's allPlaneRef entry to
	/// PlaneClick when a PlaneManager exists, then saves each config entry unlocked with its coin,
	/// gold and name unchanged. Each SaveData call rewrites the whole file and reloads
	/// allAirplanesConfig, so every pass reads the reloaded list.
	/// </summary>
	public void UnlockAllPlanes()
    {

        for(int i=0; i< MainMenuManager.instance.m_AeroplanesContainer.Aeroplanes.Length; i++)
        {
            Debug.Log("Unlock All Planes");
            MainMenuManager.instance.m_AeroplanesContainer.Aeroplanes[i].isLocked = false;
        }

        if(PlaneManager._instance != null)
        {
            PlaneManager._instance.PlaneClick(MainMenuManager.instance.allPlaneRef[PlaneManager._instance.planeActiveIndex]);
        }
        else if(PlaneManager._instance == null)
        {
            Debug.Log("PURCHASED FROM SHOP ");
        }
        else
        {
            PlaneManager._instance.PlaneClick(MainMenuManager.instance.garagePlaneRef[PlaneManager._instance.planeActiveIndex]);
        }
        for (int i = 0; i < allAirplanesConfig.Count; i++)
        {
            Debug.Log("<color=purple>Unlock Aircraft :: " + i + "</color>");
            SaveData(i, new AircraftObjectConfig(false, allAirplanesConfig[i].coinValue, allAirplanesConfig[i].goldValue, allAirplanesConfig[i].Name));

            PlayerPrefsHelper.setIndex(30);
        }
    }

  
  

    /// <summary>
    /// Replaces one entry and persists the whole list. If sv is still empty, as when this session
    /// loaded the file instead of creating it, it is first seeded from allAirplanesConfig so index
    /// follows the loaded order; index must lie within that list.
    /// </summary>
    public void SaveData(int index, AircraftObjectConfig aircraft)
	{



        Debug.Log("Saving new Data");
        if (sv.json_data.Count == 0)
        {
            for (int i = 0; i < allAirplanesConfig.Count; i++)
            {
                sv.json_data.Add(allAirplanesConfig[i]);
            }
        }
        StreamWriter writer = new StreamWriter(Application.persistentDataPath + "AircraftsavedData.txt", false);
        sv.json_data[index] = aircraft;
		data = JsonWriter.Serialize(sv);
		writer.Write(data);
		writer.Close();
		refreshConfig();
	}

	/// <summary>
	/// Swaps in a freshly read list; when the file is missing the reader returns null, and that
	/// null is what gets stored here.
	/// </summary>
	void refreshConfig()
	{
		allAirplanesConfig.Clear();
		allAirplanesConfig = getairplaneObjectDatafromJSON();
	}

	/// <summary>
	/// Converts each property-based AircraftObject into a field-based AircraftObjectConfig, keeping
	/// file order. With no file it writes the defaults through createFile and returns null instead
	/// of a list.
	/// </summary>
	public List<AircraftObjectConfig> getairplaneObjectDatafromJSON()
	{
		if (File.Exists (Application.persistentDataPath + "AircraftsavedData.txt")) {
			string data = File.ReadAllText (Application.persistentDataPath + "AircraftsavedData.txt");
			deserialiseMissionsDataFormString (data);
			List<AircraftObjectConfig> temp = new List<AircraftObjectConfig>();
			for (int i = 0; i < RootAircraftDataObject.json_data.Count; i++)
            {
                AircraftObject tdata = RootAircraftDataObject.json_data[i];
				temp.Add(new AircraftObjectConfig(tdata.isLocked, tdata.coinValue, tdata.goldValue, tdata.Name));
			}
			return temp;
		} 
		else
		{
			createFile();
            return null;
		}

	}

	public static void deserialiseMissionsDataFormString(string dataString)
	{
		obj_AircraftData = JsonReader.Deserialize<RootAircraftDataObject> (dataString);
	}
}


/// <summary>
/// Its json_data field name is the key that RootAircraftDataObject.json_data matches when the file
/// is read back.
/// </summary>
[System.Serializable]
public class SaveFile
{
    public List<AircraftObjectConfig> json_data = new List<AircraftObjectConfig>();

}
/// <summary>
/// Read shape of one entry; its property names match the fields of AircraftObjectConfig, so the
/// written fields map back on load.
/// </summary>
[System.Serializable]
public class AircraftObject
{
    public bool isLocked { get; set; }
    public int coinValue { get; set; }
    public int goldValue { get; set; }
	public string Name {get; set;}
}

[System.Serializable]
public class AircraftObjectConfig
{
	public bool isLocked;
	public int coinValue;
	public int goldValue;
	public string Name;
    public AircraftObjectConfig(bool isLocked, int coinValue, int goldValue, string name)
	{
		this.isLocked = isLocked;
		this.coinValue = coinValue;
		this.goldValue = goldValue;
		this.Name = name;
	}

}
