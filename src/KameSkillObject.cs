/*
 * Grows a beam out from origionPosition until it reaches maxSize, then destroys its parent. While
 * growing it stretches the beam's x scale, keeps the near end at the origin and moves kameEnd
 * along with the far tip.
 */
using UnityEngine;

public class KameSkillObject : SkillObject {

	public float currentSize;
	public float startWidth;
	public float speed;
	public Transform origionPosition;
	public float maxSize;
	public GameObject kameEnd;

	void Awake()
	{
		startWidth = GetComponent<BoxCollider2D>().bounds.size.x;
		currentSize = startWidth;
	}

	// Update is called once per frame
	void Update () {
		if (currentSize < maxSize) {
			// Growth is scaled by Time.timeScale rather than deltaTime, so it is a fixed amount
			// per frame and stops while timeScale is 0.
			currentSize += speed * Time.timeScale;
			transform.localScale = new Vector3 (currentSize / startWidth, transform.localScale.y, transform.localScale.z);
			// Places the centre half the added length from the origin; with startWidth 2,
			// currentSize 6 and facing right, (6-2)/2 puts it 2 units ahead, while facing left
			// puts it 2 units behind.
			transform.position = new Vector2 (origionPosition.position.x + (currentSize - startWidth) / (2 * GetIntDirection()), origionPosition.position.y);
			kameEnd.transform.position = new Vector2 (origionPosition.transform.position.x + (currentSize * GetIntDirection()), kameEnd.transform.position.y);
		} else {
			Destroy (this.gameObject.transform.parent.gameObject);
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		//do nothing
	}

	public override int GetIntDirection()
	{
		// Reads the y component of the parent's quaternion: 0 counts as facing right, and any
		// other value counts as facing left.
		if (transform.parent.rotation.y == 0) {
			return 1;
		} else {
			return -1;
		}
	}

	void OnBecameInvisible() {
		Destroy(transform.parent.gameObject);
	}
}
