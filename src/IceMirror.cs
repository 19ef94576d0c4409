/*
 * Spawns copies of a projectile in front of a character while an opposing character is in line.
 * ChangeToLoop casts a ray along the facing direction. On a hit it starts the spawn loop that
 * Update drives, plus a coroutine that stops the loop and then plays the end animation; with no
 * hit it plays the end animation at once. Each spawn cycles through spawnPoints and copies this
 * object's skillType onto the new object, so the copy is on the caster's side. PlayerAppear moves
 * parentObject, set through SetParentObject, to playerAppearTransform.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IceMirror : MonoBehaviour
{
    public float timeAlive;
    public float currentTimeSpawn;
    public float spawnCooldown;
    private Animator animator;
    public string loopName;
    public string endName;
    public bool isLooping;
    public Transform[] spawnPoints;
    public Transform playerAppearTransform;
    public GameObject spawnObject;
    private int currentIndexSpawn;

    public Transform rayOrigional;
    public float rayLength;

    public PlayerController parentObject;
    public float delayToDissappear;
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (isLooping) {
            currentTimeSpawn += Time.deltaTime;
            if (currentTimeSpawn >= spawnCooldown) {
                SpawnHaku();
                currentTimeSpawn = 0;
            }
        }
    }

    public void ChangeToLoop() {
        PlayerController enemy = CastFirstEnemy(rayLength);
        if (enemy != null) {
            // Setting the timer to the full cooldown makes the first Update spawn at once, since
            // the >= check already holds.
            currentTimeSpawn = spawnCooldown;
            isLooping = true;
            StartCoroutine(FinishThread());
        }
        else {
            animator.Play(endName);
        }
         
    }

    public PlayerController CastFirstEnemy(float viewLength)
    {
        PlayerController enemy = null;
        // Requires a SkillObjectOnePiece on this object. A hit counts only if its PlayerController
        // is on a different side from that skillType, and the first such hit in the array is
        // returned, or null if there is none.
        RaycastHit2D[] hits = Physics2D.RaycastAll(rayOrigional.position,GetIntDirection() == 1 ? Vector2.right : Vector2.left, viewLength);
        foreach (RaycastHit2D raycast in hits)
        {
            PlayerController currentEnemy = raycast.collider.gameObject.GetComponent<PlayerController>();
            if (currentEnemy==null)
            {
                continue;
            }

            if (currentEnemy.currentTypeObject != GetComponent<SkillObjectOnePiece>().skillType)
            {
                enemy = currentEnemy;
                break;
            }
        }
        return enemy;
    }

  
    public void SpawnHaku() {
        
        OnePieceSoundManager.Instance.MakeThrowSound();
        
        // The index advances before it is used, so with three points the spawns go 1, 2, 0, 1 and
        // so on; spawnPoints must not be empty.
        currentIndexSpawn++;
        if (currentIndexSpawn == spawnPoints.Length)
        {
            currentIndexSpawn = 0;
        }

        GameObject obj = Instantiate(spawnObject, spawnPoints[currentIndexSpawn].position, spawnPoints[currentIndexSpawn].rotation);
        SkillObjectOnePiece skillObj = obj.GetComponent<SkillObjectOnePiece>();
        skillObj.skillType = GetComponent<SkillObjectOnePiece>().skillType;
    }

    IEnumerator FinishThread() {
        // Spawning runs for timeAlive seconds, then the end animation waits delayToDissappear
        // more.
        yield return new WaitForSeconds(timeAlive);
        isLooping = false;

        yield return new WaitForSeconds(delayToDissappear);
        
        animator.Play(endName);
    }

    public void PlayerAppear() {
        parentObject.animator.Play("HakuAppear");
        parentObject.transform.position = playerAppearTransform.position;
    }

    public int GetIntDirection()
    {
        // Only an exact Y of 0 counts as facing right; 180 or any other angle gives -1.
        float rotationY = transform.rotation.eulerAngles.y;
        if (rotationY == 0)
        {
            return 1;
        }

        return -1;
    }

    public void SetParentObject(PlayerController parent) {
        this.parentObject = parent;
    }
}
