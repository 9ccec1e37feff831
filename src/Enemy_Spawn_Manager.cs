/*
 * Spawns graverobbers at random points from a fixed diagonal row of positions. One robber spawns
 * every 3.5 seconds after a 3-second delay, and two extra bursts fire at 45 and 90 seconds after
 * the level loads. Update starts each burst once, guarded by its bool flag. Each burst spawns some
 * robbers at once and the rest 1.5 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemy_Spawn_Manager : MonoBehaviour
{
    [SerializeField]
    private GameObject _enemyGraverobber;
    /// <summary>
    /// Ten slots exist but Start fills only indexes 0 to 6. Every Random.Range call here has an
    /// exclusive upper bound of at most 7, so the unfilled slots are never picked.
    /// </summary>
    private readonly Vector3[] positions = new Vector3[10];
    [SerializeField]
    private bool _wave1;
    [SerializeField]
    private bool _wave2;
    // Start is called before the first frame update
    void Start()
    {
        // Each point is 0.5 right and 0.25 down from the one before, which places them on one line
        // with the same 2:1 slope the robbers walk along.
        positions[0] = new Vector3(1.00f, 2.20f, 0);
        positions[1] = new Vector3(1.50f, 1.95f, 0);
        positions[2] = new Vector3(2.00f, 1.70f, 0);
        positions[3] = new Vector3(2.50f, 1.45f, 0);
        positions[4] = new Vector3(3.00f, 1.20f, 0);
        positions[5] = new Vector3(3.50f, 0.95f, 0);
        positions[6] = new Vector3(4.00f, 0.70f, 0);
        StartCoroutine(SpawnRoutine_Robber());
    }

    // Update is called once per frame
    void Update()
    {
        // The flag is set before the coroutine starts, so the wave begins only once even though
        // the time condition stays true on every later frame. If the flag is already ticked in the
        // Inspector, the wave is skipped.
        if (Time.timeSinceLevelLoad >= 45.00f && !_wave1)
        {
            _wave1 = true;
            StartCoroutine(ActivateWave1());

        }
        if (Time.timeSinceLevelLoad >= 90.00f && !_wave2)
        {
            _wave2 = true;
            StartCoroutine(ActivateWave2());
        }
    }

    IEnumerator SpawnRoutine_Robber()
    {
        yield return new WaitForSeconds(3.0f);
        while(true)
        {
            Instantiate(_enemyGraverobber, positions[Random.Range(0, 7)], Quaternion.identity);
            yield return new WaitForSeconds(3.5f);
        }
    }

    IEnumerator ActivateWave1()
    {
        Debug.Log("activate wave called");
        // Integer Random.Range excludes its upper bound, so (0, 3) picks index 0 to 2 and (4, 7)
        // picks 4 to 6. The waves never use index 3.
        Instantiate(_enemyGraverobber, positions[Random.Range(0, 3)], Quaternion.identity);
        Instantiate(_enemyGraverobber, positions[Random.Range(0, 3)], Quaternion.identity);
        Instantiate(_enemyGraverobber, positions[Random.Range(4, 7)], Quaternion.identity);
        yield return new WaitForSeconds(1.5f);
        Instantiate(_enemyGraverobber, positions[Random.Range(4, 7)], Quaternion.identity);
    }

    IEnumerator ActivateWave2()
    {
        Debug.Log("activate wave called");
        // Wave 2 spawns five robbers at once and four more after 1.5 seconds, compared with three
        // and then one in wave 1.
        Instantiate(_enemyGraverobber, positions[Random.Range(0, 3)], Quaternion.identity);
        Instantiate(_enemyGraverobber, positions[Random.Range(0, 3)], Quaternion.identity);
        Instantiate(_enemyGraverobber, positions[Random.Range(0, 3)], Quaternion.identity);
        Instantiate(_enemyGraverobber, positions[Random.Range(4, 7)], Quaternion.identity);
        Instantiate(_enemyGraverobber, positions[Random.Range(4, 7)], Quaternion.identity);
        yield return new WaitForSeconds(1.5f);
        Instantiate(_enemyGraverobber, positions[Random.Range(0, 3)], Quaternion.identity);
        Instantiate(_enemyGraverobber, positions[Random.Range(0, 3)], Quaternion.identity);
        Instantiate(_enemyGraverobber, positions[Random.Range(4, 7)], Quaternion.identity);
        Instantiate(_enemyGraverobber, positions[Random.Range(4, 7)], Quaternion.identity);
    }
}
