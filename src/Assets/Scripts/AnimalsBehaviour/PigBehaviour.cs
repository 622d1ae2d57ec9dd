/*
 * Falling animal that, when touched, bursts into three copies of the Bacon prefab at its own
 * position and pushes two of them apart. It then disappears and scores a point.
 */
using UnityEngine;
using System.Collections.Generic;

public class PigBehaviour : AnimalsBehaviour 
{

    public GameObject Bacon;
    private List<GameObject> _bacons;

    private void InstantiateBacons()
    {
        _bacons = new List<GameObject>();
        _bacons.Add(Instantiate(Bacon) as GameObject);
        _bacons.Add(Instantiate(Bacon) as GameObject);
        _bacons.Add(Instantiate(Bacon) as GameObject);
        foreach (GameObject bacon in _bacons)
        {
            bacon.transform.position = transform.position;
            bacon.SetActive(true);
            
        }

        // Each push is 40 sideways plus 20 downward, left for the first piece and right for the
        // second. The third piece gets no added force.
        _bacons[0].rigidbody.AddForce(Vector3.left * 40);
        _bacons[0].rigidbody.AddForce(Vector3.down * 20);

        _bacons[1].rigidbody.AddForce(Vector3.right * 40);
        _bacons[1].rigidbody.AddForce(Vector3.down * 20);
    }

    public override void DownBehaviour()
    {
        transform.position += new Vector3(0, (DropRate - DropRateHandler) * Time.deltaTime, 0);
    }

    public override void OnTouch()
    {
        InstantiateBacons();
        gameObject.SetActive(false);
        MainGame.Points++;
    }
}
