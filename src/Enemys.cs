using UnityEngine;

/// <summary>
/// The scene's enemy spawner. SpawnEnemy places an enemy of a type at a spawn point, sends it
/// circling that point until its triggers find the player, and marks it with a pointer;
/// setPointer puts a screen pointer on any target.
/// </summary>
public class Enemys : MonoBehaviour
{
    public static Enemys _Instance;
    public GameObject[] enemyPrefabs;
    public Transform[] spawnPoints;
    public GameObject pointerPrefab;
    public Transform pointerParent;

    void Awake()
    {
        _Instance = this;
    }

    public GameObject SpawnEnemy(int enemyType, int spawnIndex)
    {
        Transform spawnPoint = spawnPoints[spawnIndex];
        GameObject enemy = Instantiate(enemyPrefabs[enemyType], spawnPoint.position, spawnPoint.rotation);
        enemy.GetComponent<AeroplaneCustomAIController>().SetTarget(spawnPoint);
        // Its triggers send it back to the spawn point when the player leaves or comes too close.
        foreach (EnemyTriggerForEnterPlayer trigger in enemy.GetComponentsInChildren<EnemyTriggerForEnterPlayer>())
            trigger.wayPointTarget = spawnPoint.gameObject;
        foreach (EnemyTriggerForTooClosePlayer trigger in enemy.GetComponentsInChildren<EnemyTriggerForTooClosePlayer>())
            trigger.wayPointTarget = spawnPoint.gameObject;
        setPointer(enemy);
        return enemy;
    }

    /// <summary>
    /// The pointer removes itself once its target is destroyed. An AI target gets the pointer's
    /// health bar to fill.
    /// </summary>
    public void setPointer(GameObject target)
    {
        ObjectivePointer pointer = Instantiate(pointerPrefab, pointerParent).GetComponent<ObjectivePointer>();
        pointer.target = target;
        AeroplaneCustomAIController ai = target.GetComponent<AeroplaneCustomAIController>();
        if (ai != null)
        {
            ai.pointerHelthBar = pointer.helthBar;
        }
    }
}
