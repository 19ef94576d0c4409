using UnityEngine;

/// <summary>
/// Rises toward a point 2 units above its spawn and is destroyed after 0.5 s.
/// </summary>
public class ItemDrop : MonoBehaviour {
    public float moveSpeed;
    private Vector3 targetPoin;
	// Use this for initialization
	void Start () {
        // It covers at most 0.5 × moveSpeed units, so a moveSpeed of 4 just reaches the target.
        Destroy(this.gameObject, 0.5f);
        targetPoin = new Vector3(transform.position.x, transform.position.y + 2, transform.position.z);
    }
	
	// Update is called once per frame
	void Update () {
        transform.position = Vector3.MoveTowards(transform.position, targetPoin, Time.deltaTime * moveSpeed);

    }
}
