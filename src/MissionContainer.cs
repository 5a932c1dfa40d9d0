/*
 * Keeps the game's mission records, saves them as JSON text under the persistent data folder, and
 * carries saved progress forward when the app version rises. If the save file is missing, Awake
 * writes 31 default records: thirty numbered missions plus one named Free Missions. Otherwise it
 * reads the file back through the property-based MissionsObject type and copies each record into a
 * field-based MissionsObjectConfig. When the running version is above the one stored in
 * PlayerPrefs, OnEnable runs an upgrade chain that copies the current records to a second file,
 * keeps their unlock and objective flags in arrays, and leaves allMissionsConfig, oldConfig and
 * updatedConfig pointing at one shared list. Writes to either file go through the shared SaveIt
 * buffer sv, and each write rewrites the whole file.
 */
using Pathfinding.Serialization.JsonFx;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Read-side shape of one mission record. JsonReader fills these auto-properties when the save file
/// is parsed, and the loaders then copy every value into a MissionsObjectConfig. The names must
/// match the keys written from MissionsObjectConfig's fields, or a value will not carry over on
/// load.
/// </summary>
[System.Serializable]
public class MissionsObject
{
    public bool isUnlocked { get; set; }
    public bool isActive { get; set; }
    public string Name { get; set; }
    public bool m_SinglePistonLand { get; set; }
    public bool m_Stunt { get; set; }
    public bool m_SinglePistonWater { get; set; }
    public bool m_Passenger { get; set; }
    public bool m_Cargo { get; set; }
    public bool m_Fighter { get; set; }
    public bool isObjective1 { get; set; }
    public bool isObjective2 { get; set; }
    public bool isObjective3 { get; set; }
    public int missionCounter { get; set; }
    public int grade { get; set; }

    public string objective1 { get; set; }
    public string objective2 { get; set; }
    public string objective3 { get; set; }
}

/// <summary>
/// Write-side shape of one mission record, used for the in-memory lists and for everything
/// JsonWriter puts into the save files. It has the same seventeen members as MissionsObject, but as
/// public fields.
/// </summary>
[System.Serializable]
public class MissionsObjectConfig
{
    public bool isUnlocked;
    public bool isActive;
    public string Name;
    public bool m_SinglePistonLand;
    public bool m_Stunt;
    public bool m_SinglePistonWater;
    public bool m_Passenger;
    public bool m_Cargo;
    public bool m_Fighter;
    public bool isObjective1;
    public bool isObjective2;
    public bool isObjective3;
    public int missionCounter;
    public int grade;

    public string objective1;
    public string objective2;
    public string objective3;

    /// <summary>
    /// Takes every member by position, in declaration order. Callers that rebuild a record pass
    /// most values back from an existing one, so a swapped argument silently moves a value into the
    /// wrong member. Example: Mission 7's defaults pass false, false, false, true as the first four
    /// booleans after the name, so m_Passenger is the only one of those set, with grade 2.
    /// </summary>
    public MissionsObjectConfig(bool isUnlocked, bool isActive, string name, bool m_SinglePistonLand, bool m_Stunt, bool m_SinglePistonWater, bool m_Passenger, bool m_Cargo, bool m_Fighter, bool isObjective1, bool isObjective2, bool isObjective3, int missionCounter, int grade, string objective1, string objective2, string objective3)
    {
        this.isUnlocked = isUnlocked;
        this.isActive = isActive;
        Name = name;
        this.m_SinglePistonLand = m_SinglePistonLand;
        this.m_Stunt = m_Stunt;
        this.m_SinglePistonWater = m_SinglePistonWater;
        this.m_Passenger = m_Passenger;
        this.m_Cargo = m_Cargo;
        this.m_Fighter = m_Fighter;
        this.isObjective1 = isObjective1;
        this.isObjective2 = isObjective2;
        this.isObjective3 = isObjective3;
        this.missionCounter = missionCounter;
        this.grade = grade;
        this.objective1 = objective1;
        this.objective2 = objective2;
        this.objective3 = objective3;
    }
}

/// <summary>
/// Root object handed to JsonWriter, so each file holds a single json_data array of records, the
/// same member name that RootObjectMissionData declares for reading.
/// </summary>
[System.Serializable]
public class SaveIt
{
    public List<MissionsObjectConfig> json_data = new List<MissionsObjectConfig>();
}

public class MissionContainer : MonoBehaviour
{
    private int counter;
    /// <summary>
    /// Holds the result of the most recent deserialiseMissionsDataFormString call. The loaders in
    /// this class take their records and counts from the static RootObjectMissionData.json_data,
    /// not through this instance.
    /// </summary>
    public static MissionContainer.RootObjectMissionData obj_MissionData = new MissionContainer.RootObjectMissionData();

    public class RootObjectMissionData
    {
        /// <summary>
        /// Static, so there is one list for the whole program rather than one per parsed object.
        /// </summary>
        public static List<MissionsObject> json_data { get; set; }
    }

    /// <summary>
    /// Live mission list that SaveData edits by index and writes out. After an upgrade it is the
    /// same List object as oldConfig and updatedConfig, not a copy.
    /// </summary>
    public List<MissionsObjectConfig> allMissionsConfig = new List<MissionsObjectConfig>();
    /// <summary>
    /// Records taken from the save before an upgrade. UpdateOldConfig appends to the current list,
    /// and OldSaveData reads it by index; oldConfigSave then replaces it with the list
    /// UpdateOldConfig returns.
    /// </summary>
    public List<MissionsObjectConfig> oldConfig = new List<MissionsObjectConfig>();

    /// <summary>
    /// TemporaryConfigSave sets this to the oldConfig list itself, and createFile and
    /// allConfigSetup then hand it to allMissionsConfig.
    /// </summary>
    public List<MissionsObjectConfig> updatedConfig = new List<MissionsObjectConfig>();


    /// <summary>
    /// Set by the first container to wake; later ones leave it unchanged.
    /// </summary>
    public static MissionContainer instance;

    /// <summary>
    /// Per-record copies of the unlock and objective flags, taken by UpdateOldConfig and indexed
    /// like the mission list. They stay null until then, and createFile checks for that to decide
    /// whether to restore flags after writing defaults.
    /// </summary>
    private bool[] isUnlocked;
    private bool[] isObjective1;
    private bool[] isObjective2;
    private bool[] isObjective3;

    /// <summary>
    /// Last JSON text produced by any of the save methods.
    /// </summary>
    private string data;
    /// <summary>
    /// Shared write buffer for both files. createFile appends the 31 defaults to it, while SaveData
    /// and OldSaveData fill it only when it is empty, then replace one slot and serialize all of
    /// it. Untouched slots therefore keep whatever was put there first.
    /// </summary>
    SaveIt sv = new SaveIt();

    /// <summary>
    /// Unity calls Awake before OnEnable on the same object, so the save file exists and the list
    /// is loaded before any upgrade step reads them.
    /// </summary>
    void Awake()
    {
        // A second container returns here without loading anything, but it stays alive and its
        // OnEnable still runs.
        if (instance != null)
        {
            return;
        }
       
            // DontDestroyOnLoad keeps this object across scene changes, so the list loaded here is
            // reused.
            instance = this;
            DontDestroyOnLoad(instance);
        
        
           
        // Every method in this class builds the path by plain concatenation with
        // persistentDataPath, so renaming the file means changing each of them.
        if (!File.Exists(Application.persistentDataPath + "savedData.txt"))
        {
                Debug.Log("Start");
                createFile();
        }
        else
        {
            // getmissionObjectDatafromJSON returns null only when the file is missing, which this
            // branch has already ruled out.
            allMissionsConfig = getmissionObjectDatafromJSON();
        }
        
        
    }

    /// <summary>
    /// Upgrade path, taken only while the running version is above the stored one. The calls depend
    /// on their order: oldConfigSave copies the save and stores the new version,
    /// TemporaryConfigSave points updatedConfig at that copy, and allConfigSetup makes it the live
    /// list. Because the version is stored, a later enable of the same build skips all three.
    /// </summary>
    private void OnEnable()
    {
       
        // The version is compared as a float, so "1.10" parses to 1.1 and counts as lower than
        // "1.9". It is read with a dot for the decimal point whatever the device's language, and
        // float.Parse throws if the version string is not numeric.
        if(float.Parse(Application.version, CultureInfo.InvariantCulture) > PlayerPrefsHelper.getGameVersion())
        {
            oldConfigSave();
            TemporaryConfigSave();
            allConfigSetup();
        }
       
    }
    void Start()
    {
        
    }

   

    /// <summary>
    /// Runs UpdateOldConfig for its side effects as well as its result: it writes oldsavedData.txt,
    /// fills the flag arrays and records the version. The returned list then replaces oldConfig.
    /// </summary>
    private void oldConfigSave()
    {
        oldConfig = UpdateOldConfig();
    }

    /// <summary>
    /// Assigns the reference, so from here on allMissionsConfig, updatedConfig and oldConfig are
    /// one list.
    /// </summary>
    private void allConfigSetup()
    {
        allMissionsConfig = updatedConfig;
    }
    /// <summary>
    /// Clear empties the list object itself, so every field sharing it is emptied too before
    /// createFile writes the defaults again.
    /// </summary>
    private void refreshConfig()
    {
        allMissionsConfig.Clear();
        Debug.Log("refreshConfig");
        createFile();
    }

    /// <summary>
    /// Writes the 31 default records to savedData.txt, replacing any existing content, then makes
    /// updatedConfig the live list. Both branches add the same records in the same order; only the
    /// first can replay the saved flags. Each call appends to sv.json_data rather than replacing
    /// it.
    /// </summary>
    private void createFile()
    {
        if (File.Exists(Application.persistentDataPath + "savedData.txt"))
        {
            File.Delete(Application.persistentDataPath + "savedData.txt");
            StreamWriter writer = new StreamWriter(Application.persistentDataPath + "savedData.txt", false);
            // Every default record starts unlocked and inactive, with no objective met, counter 0
            // and empty objective text. Grades run 1 to 5 in blocks of six: missions 1 to 6 have
            // grade 1, 7 to 12 grade 2, and so on up to 25 to 30 with grade 5.
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 1", true, false, false, false, false, false, false, false, false, 0,1,string.Empty,string.Empty,string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 2", true, true, false, false, false, false, false, false, false, 0, 1, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 3", true, true, false, false, false, false, false, false, false, 0, 1, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 4", true, true, false, false, false, false, false, false, false, 0, 1, string.Empty, string.Empty, string.Empty));

            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 5", false, false, true, false, false, false, false, false, false, 0, 1, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 6", false, false, true, false, false, false, false, false, false, 0, 1, string.Empty, string.Empty, string.Empty));

            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 7", false, false, false, true, false, false, false, false, false, 0, 2, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 8", false, false, false, true, false, false, false, false, false, 0, 2, string.Empty, string.Empty, string.Empty));

            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 9", true, false, false, false, false, false, false, false, false, 0, 2, string.Empty, string.Empty, string.Empty));

            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 10", false, false, true, false, false, false, false, false, false, 0, 2, string.Empty, string.Empty, string.Empty));

            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 11", false, false, false, false, false, true, false, false, false, 0, 2, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 12", false, false, false, false, false, true, false, false, false, 0, 2, string.Empty, string.Empty, string.Empty));

            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 13", false, false, false, false, false, true, false, false, false, 0, 3, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 14", false, false, false, false, false, true, false, false, false, 0, 3, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 15", false, false, false, false, true, false, false, false, false, 0, 3, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 16", false, false, false, false, true, false, false, false, false, 0, 3, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 17", false, false, false, true, false, false, false, false, false, 0, 3, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 18", false, false, false, false, false, true, false, false, false, 0, 3, string.Empty, string.Empty, string.Empty));

            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 19", false, true, false, false, false, false, false, false, false, 0, 4, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 20", true, true, false, false, false, false, false, false, false, 0, 4, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 21", false, false, false, false, true, false, false, false, false, 0, 4, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 22", false, false, false, false, false, true, false, false, false, 0, 4, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 23", false, false, false, true, false, false, false, false, false, 0, 4, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 24", false, false, false, false, false, true, false, false, false, 0, 4, string.Empty, string.Empty, string.Empty));

            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 25", false, false, false, false, true, false, false, false, false, 0, 5, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 26", true, true, false, false, false, true, false, false, false, 0, 5, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 27", false, false, false, false, false, true, false, false, false, 0, 5, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 28", false, false, false, false, false, true, false, false, false, 0, 5, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 29", false, true, false, false, false, false, false, false, false, 0, 5, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 30", false, false, false,  false,false,  true, false, false, false, 0, 5, string.Empty, string.Empty, string.Empty));

            // Last record, at index 30, has grade 0 and five of the six booleans after the name
            // set; only m_SinglePistonWater is false.
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Free Missions", true, true, false, true, true, true, false, false, false, 0, 0, string.Empty, string.Empty, string.Empty));


            // The whole SaveIt object is serialized, so the file holds every record in
            // sv.json_data, not only the ones added in this call.
            data = JsonWriter.Serialize(sv);

            writer.Write(data);
            writer.Close();
            Debug.Log("see this");
            // allMissionsConfig takes updatedConfig, not the defaults just written, so it gets
            // whatever list updatedConfig holds at this moment.
            allMissionsConfig = updatedConfig;
            // The arrays are non-null only after UpdateOldConfig has run, so flags are restored
            // only when defaults are rewritten after that.
            if (isUnlocked != null)
            {
                for (int i = 0; i < updatedConfig.Count; i++)
                {
                    // Rebuilds record i from the live list but takes isUnlocked and the three
                    // objective flags from the arrays; each SaveData call rewrites savedData.txt.
                    // The arrays must be at least updatedConfig.Count long, or indexing throws.
                    SaveData(i, new MissionsObjectConfig(isUnlocked[i], allMissionsConfig[i].isActive, allMissionsConfig[i].Name, allMissionsConfig[i].m_SinglePistonLand,
                        allMissionsConfig[i].m_Stunt, allMissionsConfig[i].m_SinglePistonWater, allMissionsConfig[i].m_Passenger, allMissionsConfig[i].m_Cargo,
                        allMissionsConfig[i].m_Fighter, isObjective1[i], isObjective2[i], isObjective3[i],
                        allMissionsConfig[i].missionCounter, allMissionsConfig[i].grade, allMissionsConfig[i].objective1, allMissionsConfig[i].objective2, allMissionsConfig[i].objective3));
                }
            }
          
        }
        else
        {
            // No file yet, so the same 31 defaults are written with no flag restore.
            StreamWriter writer = new StreamWriter(Application.persistentDataPath + "savedData.txt", false);
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 1", true, false, false, false, false, false, false, false, false, 0, 1, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 2", true, true, false, false, false, false, false, false, false, 0, 1, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 3", true, true, false, false, false, false, false, false, false, 0, 1, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 4", true, true, false, false, false, false, false, false, false, 0, 1, string.Empty, string.Empty, string.Empty));

            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 5", false, false, true, false, false, false, false, false, false, 0, 1, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 6", false, false, true, false, false, false, false, false, false, 0, 1, string.Empty, string.Empty, string.Empty));

            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 7", false, false, false, true, false, false, false, false, false, 0, 2, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 8", false, false, false, true, false, false, false, false, false, 0, 2, string.Empty, string.Empty, string.Empty));

            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 9", true, false, false, false, false, false, false, false, false, 0, 2, string.Empty, string.Empty, string.Empty));

            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 10", false, false, true, false, false, false, false, false, false, 0, 2, string.Empty, string.Empty, string.Empty));

            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 11", false, false, false, false, false, true, false, false, false, 0, 2, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 12", false, false, false, false, false, true, false, false, false, 0, 2, string.Empty, string.Empty, string.Empty));

            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 13", false, false, false, false, false, true, false, false, false, 0, 3, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 14", false, false, false, false, false, true, false, false, false, 0, 3, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 15", false, false, false, false, true, false, false, false, false, 0, 3, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 16", false, false, false, false, true, false, false, false, false, 0, 3, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 17", false, false, false, true, false, false, false, false, false, 0, 3, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 18", false, false, false, false, false, true, false, false, false, 0, 3, string.Empty, string.Empty, string.Empty));

            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 19", false, true, false, false, false, false, false, false, false, 0, 4, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 20", true, true, false, false, false, false, false, false, false, 0, 4, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 21", false, false, false, false, true, false, false, false, false, 0, 4, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 22", false, false, false, false, false, true, false, false, false, 0, 4, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 23", false, false, false, true, false, false, false, false, false, 0, 4, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 24", false, false, false, false, false, true, false, false, false, 0, 4, string.Empty, string.Empty, string.Empty));

            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 25", false, false, false, false, true, false, false, false, false, 0, 5, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 26", true, true, false, false, false, true, false, false, false, 0, 5, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 27", false, false, false, false, false, true, false, false, false, 0, 5, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 28", false, false, false, false, false, true, false, false, false, 0, 5, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 29", false, true, false, false, false, false, false, false, false, 0, 5, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Mission 30", false, false, false, false, false, true, false, false, false, 0, 5, string.Empty, string.Empty, string.Empty));
            sv.json_data.Add(new MissionsObjectConfig(true, false, "Free Missions", true, true, false, true, true, true, false, false, false, 0, 0, string.Empty, string.Empty, string.Empty));


            data = JsonWriter.Serialize(sv);

            writer.Write(data);
            writer.Close();
            Debug.Log("see this");
            allMissionsConfig = updatedConfig;
        }
        
        
    }

    /// <summary>
    /// Points updatedConfig at the oldConfig list itself. If savedData.txt exists, that is all it
    /// does. Otherwise it also writes the saved flags into each record, which changes the oldConfig
    /// entries too, since both fields hold the same objects. That branch needs UpdateOldConfig to
    /// have filled all four arrays, each at least as long as the list.
    /// </summary>
    public void TemporaryConfigSave()
    {
        if (File.Exists(Application.persistentDataPath + "savedData.txt"))
        {
            Debug.Log("Updated Config");
            updatedConfig = oldConfig;
        }
        else
        {
            updatedConfig = oldConfig;
            for (int i = 0; i < updatedConfig.Count; i++)
            {
                updatedConfig[i].isUnlocked = isUnlocked[i];

                Debug.Log("isUnlocked at" + i + " :: " + isUnlocked);
                updatedConfig[i].isObjective1 = isObjective1[i];

                Debug.Log("isObjective1 at " + i + " :: " + isObjective1);
                updatedConfig[i].isObjective2 = isObjective2[i];

                Debug.Log("isObjective2 at " + i + " :: " + isObjective2);
                updatedConfig[i].isObjective3 = isObjective3[i];

                Debug.Log("isObjective3 at " + i + " :: " + isObjective3);
            }
        }
    }

    /// <summary>
    /// Replaces one record in the live list and rewrites all of savedData.txt from sv. If sv is
    /// empty, it is first filled with the live list's records in order. These are the same objects,
    /// so later changes to their fields appear in the next write. An index outside either list
    /// throws ArgumentOutOfRangeException.
    /// </summary>
    public void SaveData(int index, MissionsObjectConfig mission)
    {
        if (sv.json_data.Count == 0)
        {
            for (int i = 0; i < allMissionsConfig.Count; i++)
            {
                sv.json_data.Add(allMissionsConfig[i]);
            }
        }


        allMissionsConfig[index] = mission;
        // Passing false truncates the file, so it is rewritten from scratch rather than appended
        // to.
        StreamWriter writer = new StreamWriter(Application.persistentDataPath + "savedData.txt", false);
        sv.json_data[index] = allMissionsConfig[index];
        data = JsonWriter.Serialize(sv);
        writer.Write(data);
        writer.Close();
       
    }


   /// <summary>
   /// Marks every mission unlocked in two places: the config of each entry in
   /// MainMenuManager.instance.allMissionRef, refreshed through SetMissionData, and each record in
   /// allMissionsConfig, saved through SaveData. It needs MainMenuManager.instance to be set. The
   /// save loop rewrites savedData.txt once per record, so 31 records mean 31 full rewrites.
   /// </summary>
   public void UnlockAllMissions()
    {
        for(int i =0; i < MainMenuManager.instance.allMissionRef.Length; i++)
        {
            Debug.Log("<color=purple>INDEX :: " + i + "</color>");
            MainMenuManager.instance.allMissionRef[i].config.isUnlocked = true;
            MainMenuManager.instance.allMissionRef[i].SetMissionData();
            // Stores the array length, the same value on every pass.
            PlayerPrefsHelper.setIndex(MainMenuManager.instance.allMissionRef.Length);
        }
        for (int j = 0; j < allMissionsConfig.Count; j++)
        {
            Debug.Log("<color=cyan>Unlock Mission :: " + j + "</color>");
            // Forces only isUnlocked to true and isActive to false; every other value is copied
            // from the current record, so any active flag is cleared here.
            SaveData(j, new MissionsObjectConfig(true, false, allMissionsConfig[j].Name, allMissionsConfig[j].m_SinglePistonLand,
                            allMissionsConfig[j].m_Stunt, allMissionsConfig[j].m_SinglePistonWater, allMissionsConfig[j].m_Passenger, allMissionsConfig[j].m_Cargo,
                            allMissionsConfig[j].m_Fighter, allMissionsConfig[j].isObjective1, allMissionsConfig[j].isObjective2, allMissionsConfig[j].isObjective3,
                            allMissionsConfig[j].missionCounter, allMissionsConfig[j].grade, allMissionsConfig[j].objective1, allMissionsConfig[j].objective2, allMissionsConfig[j].objective3));
        }
    }

    /// <summary>
    /// Counterpart of SaveData for oldsavedData.txt: it replaces one slot in sv and writes every
    /// record in sv to that file. When sv is empty, it is first filled from oldConfig with one
    /// entry per parsed record, so oldConfig must already hold that many; UpdateOldConfig appends
    /// them before calling here. It does not touch allMissionsConfig.
    /// </summary>
    public void OldSaveData(int index, MissionsObjectConfig mission)
    {
        Debug.Log("Save It Json DATA COUNT ::  " + sv.json_data.Count);
        if (sv.json_data.Count == 0)
        {
            Debug.Log("json data COunt :: " + RootObjectMissionData.json_data.Count);
            for (int i = 0; i < RootObjectMissionData.json_data.Count; i++)
            {
               
                Debug.Log("Json Data" + oldConfig[i]);
                sv.json_data.Add(oldConfig[i]);
            }
        }

        // Opened before the slot is replaced; false truncates any existing file.
        StreamWriter writer = new StreamWriter(Application.persistentDataPath + "oldsavedData.txt", false);

        
        // The slot must already exist in sv.json_data, or this throws.
        sv.json_data[index] = mission;
        data = JsonWriter.Serialize(sv);
        writer.Write(data);
        writer.Close();
    }

    /// <summary>
    /// Parses savedData.txt and returns a new list with one MissionsObjectConfig per parsed record,
    /// all values copied, in file order. If the file is missing, it writes the defaults through
    /// createFile and returns null instead of a list.
    /// </summary>
    public List<MissionsObjectConfig> getmissionObjectDatafromJSON()
    {
        if (File.Exists(Application.persistentDataPath + "savedData.txt"))
        {
            string jsonString = File.ReadAllText(Application.persistentDataPath + "savedData.txt");
            deserialiseMissionsDataFormString(jsonString);

            List<MissionsObjectConfig> savedMissionsData = new List<MissionsObjectConfig>();

            for (int i = 0; i < RootObjectMissionData.json_data.Count; i++)
            {
                MissionsObject json = RootObjectMissionData.json_data[i];

                savedMissionsData.Add(new MissionsObjectConfig(
                    json.isUnlocked, json.isActive, json.Name,
                    json.m_SinglePistonLand, json.m_Stunt, json.m_SinglePistonWater,
                    json.m_Passenger, json.m_Cargo, json.m_Fighter,
                    json.isObjective1, json.isObjective2, json.isObjective3,
                    json.missionCounter, json.grade, json.objective1, json.objective2, json.objective3));
            }

            return savedMissionsData;
        }
        else
        {
            createFile();
        }
        return null;
        
    }

    /// <summary>
    /// Replaces obj_MissionData with the result of parsing the whole text as one
    /// RootObjectMissionData.
    /// </summary>
    public static void deserialiseMissionsDataFormString(string dataString)
    {
        obj_MissionData = JsonReader.Deserialize<MissionContainer.RootObjectMissionData>(dataString);
    }

   /// <summary>
   /// When the running version is above the stored one, it parses savedData.txt, copies every
   /// record into both oldConfig (appended) and a new list, and writes that list to
   /// oldsavedData.txt. It also copies the unlock and objective flags into the arrays and stores
   /// the new version. Otherwise it only parses and returns a copy. Both branches use
   /// File.ReadAllText, which throws if savedData.txt is missing. Example: stored 1.2 and running
   /// "1.3" takes the first branch, and a second call then takes the other.
   /// </summary>
   public List<MissionsObjectConfig> UpdateOldConfig()
    {
        Debug.Log("<color=red> Application Version :: " + float.Parse(Application.version, CultureInfo.InvariantCulture) + "</color>");
        if (float.Parse(Application.version, CultureInfo.InvariantCulture) > PlayerPrefsHelper.getGameVersion())
        {
            Debug.Log("Creating an Old File");
            string jsonString = File.ReadAllText(Application.persistentDataPath + "savedData.txt");
            deserialiseMissionsDataFormString(jsonString);

            Debug.Log("String :: " + jsonString);



            // Any earlier copy is removed before OldSaveData creates the file again.
            if (File.Exists(Application.persistentDataPath + "oldsavedData.txt"))
            {
                File.Delete(Application.persistentDataPath + "oldsavedData.txt");
                
            }

            Debug.Log("JSON Data :: " + RootObjectMissionData.json_data.Count);

            List<MissionsObjectConfig> savedMissionsData = new List<MissionsObjectConfig>();
            for (int i = 0; i < RootObjectMissionData.json_data.Count; i++)
            {
                MissionsObject json = RootObjectMissionData.json_data[i];

                // Two separate copies are made per record: the oldConfig copy feeds OldSaveData
                // when sv is empty, and the other goes into the returned list, so changing one
                // leaves the other alone.
                oldConfig.Add(new MissionsObjectConfig(
                    json.isUnlocked, json.isActive, json.Name,
                    json.m_SinglePistonLand, json.m_Stunt, json.m_SinglePistonWater,
                    json.m_Passenger, json.m_Cargo, json.m_Fighter,
                    json.isObjective1, json.isObjective2, json.isObjective3,
                    json.missionCounter, json.grade, json.objective1, json.objective2, json.objective3));

                savedMissionsData.Add(new MissionsObjectConfig(
                    json.isUnlocked, json.isActive, json.Name,
                    json.m_SinglePistonLand, json.m_Stunt, json.m_SinglePistonWater,
                    json.m_Passenger, json.m_Cargo, json.m_Fighter,
                    json.isObjective1, json.isObjective2, json.isObjective3,
                    json.missionCounter, json.grade, json.objective1, json.objective2, json.objective3));
            }
            // Each call rewrites the whole file, so its final content comes from the last pass.
            for (int i = 0; i < RootObjectMissionData.json_data.Count; i++)
            {
                OldSaveData(i, savedMissionsData[i]);
            }

            Debug.Log("<color=blue> Old Config Count ::" + savedMissionsData.Count + "</color>");

            // Sized to this save's record count; TemporaryConfigSave and createFile index them by
            // the mission list's positions.
            isUnlocked = new bool[savedMissionsData.Count];
            isObjective1 = new bool[savedMissionsData.Count];
            isObjective2 = new bool[savedMissionsData.Count];
            isObjective3 = new bool[savedMissionsData.Count];
            for (int i = 0; i < savedMissionsData.Count; i++)
            {
                Debug.Log ("isUnlocked :: " + savedMissionsData[i].isUnlocked);
                isUnlocked[i] = savedMissionsData[i].isUnlocked;


                Debug.Log("isObjective1 :: " + savedMissionsData[i].isObjective1);
                isObjective1[i] = savedMissionsData[i].isObjective1;

                Debug.Log("isObjective2 :: " + savedMissionsData[i].isObjective2);
                isObjective2[i] = savedMissionsData[i].isObjective2;

                Debug.Log("isObjective3 :: " + savedMissionsData[i].isObjective3);
                isObjective3[i] = savedMissionsData[i].isObjective3;
            }


            // Stored only in this branch, so the upgrade work runs once per version rise.
            PlayerPrefsHelper.setGameVersion(float.Parse(Application.version, CultureInfo.InvariantCulture));
            return savedMissionsData;
        }  else
        {
            // Same version or older: a read-only copy of the saved records, with no file writes
            // and no change to oldConfig or the arrays.
            string jsonString = File.ReadAllText(Application.persistentDataPath + "savedData.txt");
            deserialiseMissionsDataFormString(jsonString);

            List<MissionsObjectConfig> savedMissionsData = new List<MissionsObjectConfig>();
            for (int i = 0; i < RootObjectMissionData.json_data.Count; i++)
            {
                MissionsObject json = RootObjectMissionData.json_data[i];

                savedMissionsData.Add(new MissionsObjectConfig(
                    json.isUnlocked, json.isActive, json.Name,
                    json.m_SinglePistonLand, json.m_Stunt, json.m_SinglePistonWater,
                    json.m_Passenger, json.m_Cargo, json.m_Fighter,
                    json.isObjective1, json.isObjective2, json.isObjective3,
                    json.missionCounter, json.grade, json.objective1, json.objective2, json.objective3));
            }
            return savedMissionsData;
        }
        
    }


}
