/*
 * Pooled spawner. Start builds MaxSpawnAnimals inactive copies of a prefab. Update waits a random
 * delay between MinSpawnSeconds and MaxSpawnSeconds, then activates the first inactive copy at a
 * random x between MinWidth and MaxWidth, at the spawner's own height and depth, and draws a new
 * delay.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpawnController : MonoBehaviour
{
    public GameObject AnimalPrefab;
    public int MaxSpawnAnimals;

    public float MinWidth;
    public float MaxWidth;
    public float MaxSpawnSeconds;
    public float MinSpawnSeconds;

    private float _rateSpawn;
    private List<GameObject> _animals;
	
    private double _currentRateSpawn;

    // Use this for initialization
    void Start ()
    {
        _rateSpawn = Random.Range(MinSpawnSeconds, MaxSpawnSeconds);
        _animals = new List<GameObject>();

        AddAnimal(AnimalPrefab, MaxSpawnAnimals);
	}
	
	// Update is called once per frame
	void Update ()
    {
        // The timer runs whatever the game state is; deactivating the spawner object is what stops
        // it.
        if(_currentRateSpawn >= _rateSpawn)
        {
            Spawn();
            _currentRateSpawn = 0;
            _rateSpawn = Random.Range(MinSpawnSeconds, MaxSpawnSeconds);
        }

        _currentRateSpawn += Time.deltaTime;
    }

    private void AddAnimal(GameObject animal, int quantity)
    {
        for (int i = 0; i < quantity; i++)
        {
            var newGameObject = Instantiate(animal) as GameObject;
            newGameObject.SetActive(false);
            _animals.Add(Instantiate(newGameObject) as GameObject);
        }
    }

    private void Spawn()
    {
        // If every pooled animal is active, this tick spawns nothing, and the timer still resets.
        foreach (var animal in _animals)
        {
            if(!animal.activeSelf)
            {
                animal.transform.position = new Vector3(Random.Range(MinWidth, MaxWidth), transform.position.y, transform.position.z);
                animal.SetActive(true);
                break;
            }
        }
    }
}
