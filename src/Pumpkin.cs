/*
 * A clickable flying reward. Initial picks a speed band and trail colour from the reward type,
 * then places the pumpkin above the screen just beyond one side of the camera and aims it at the
 * other side. Update drifts it sideways while easing its height toward a random target, and picks
 * a new target each time one is reached. At the far side it flies off and deactivates. A click
 * while it is active and the player is alive plays the pickup effects, grants the reward through
 * RewardPlayerController and despawns it three seconds later.
 */
using System.Collections;
using UnityEngine;

public class Pumpkin : MonoBehaviour
{
    public float maxHeight = 4.8f;
    public float minHeight = 2.5f;
    public float offset = 1f;

    [Space(10)]
    [Header("Random move Settings")]
    public float minSpeedX = 0.5f;
    public float maxSpeedX = 1.5f;
    public float minSpeedY = 0.5f;
    public float maxSpeedY = 1.5f;

    [Space(10)]
    [Header("Particle Settings:")]
    public GameObject effectPickUpCoin;
    public GameObject effectPickUpGem;
    public ParticleSystem effectFly;

    [Space(10)]
    [Header("Color items setting:")]
    public Color healthColor;
    public Color stamimaColor;
    public Color coinColor;
    public Color gemColor;
    public Color supportRocketColor;

    //CacheComponent
    private float currentMinSpeedX;
    private float currentMaxSpeedX;
    private float currentMinSpeedY;
    private float currentMaxSpeedY;
    private Animator anim;
    private RewardPlayerController rewardController;

    private TypeReward initialTypeReward;

    //process component
    private bool fromLeft;
    private float startPosX;
    private float endPosX;
    private float offsetRandom;

    //property move
    private bool isActive;
    private bool isUp;
    private float targetPosY;
    private float currentSpeedX;
    private float currentSpeedY;
    private float screenAspect;

    void Awake()
    {
        // Computed once, so the spawn edges use the aspect ratio from Awake time.
        screenAspect = (float)Screen.width / Screen.height;
        anim = GetComponent<Animator>();
        rewardController = FindObjectOfType<RewardPlayerController>();
    }

    public void Initial(TypeReward typeReward)
    {
        initialTypeReward = typeReward;

        // Coin and Gem add to the base bands; for example, Coin with defaults gives X 1.5–3.5.
        // Types not listed keep the bands and colour left from earlier use.
        switch (typeReward)
        {
            case TypeReward.Coin:
                effectFly.startColor = coinColor;
                currentMaxSpeedX = maxSpeedX + 2f;
                currentMinSpeedX = minSpeedX + 1f;
                currentMaxSpeedY = maxSpeedY + 2f;
                currentMinSpeedY = minSpeedY + 1f;

                break;
            case TypeReward.Gem:
                currentMaxSpeedX = maxSpeedX + 3f;
                currentMinSpeedX = minSpeedX + 2f;
                currentMaxSpeedY = maxSpeedY + 3f;
                currentMinSpeedY = minSpeedY + 2f;
                effectFly.startColor = gemColor;
                break;
            case TypeReward.FullHealth:
                currentMaxSpeedX = maxSpeedX;
                currentMinSpeedX = minSpeedX;
                currentMaxSpeedY = maxSpeedY;
                currentMinSpeedY = minSpeedY;
                effectFly.startColor = healthColor;
                break;
            case TypeReward.FullStamina:
                currentMaxSpeedX = maxSpeedX;
                currentMinSpeedX = minSpeedX;
                currentMaxSpeedY = maxSpeedY;
                currentMinSpeedY = minSpeedY;
                effectFly.startColor = stamimaColor;
                break;
            case TypeReward.SupportRocket:
                currentMaxSpeedX = maxSpeedX;
                currentMinSpeedX = minSpeedX;
                currentMaxSpeedY = maxSpeedY + 2.5f;
                currentMinSpeedY = minSpeedY + 2f;
                effectFly.startColor = supportRocketColor;
                break;
        }

        isActive = true;

        //get offset process
        float maxPosX = Camera.main.transform.position.x + 3.6f * screenAspect + offset;
        // Edges: with camera x 0, aspect 16/9 and offset 1, 3.6 × 1.78 + 1 ≈ 7.4, so maxPosX ≈ 7.4
        // and this gives about −7.4.
        float minPosX = Camera.main.transform.position.x - 3.6f * screenAspect - offset;

        //assign start position process
        fromLeft = Random.Range(0, 2) > 0;

        // When fromLeft is true the pumpkin starts at maxPosX and moves toward minPosX with a
        // negative x speed.
        startPosX = (fromLeft) ? maxPosX : minPosX;
        endPosX = (fromLeft) ? minPosX : maxPosX;

        //property process
        transform.position = new Vector3(startPosX, maxHeight + 1f);

        isUp = Random.Range(0, 2) > 0;
        targetPosY = (isUp) ? Random.Range(transform.position.y, maxHeight) : Random.Range(minHeight, transform.position.y);
        // The first x speed uses a fixed 0.5–2 range; the per-type X band applies only once
        // RandomBehaviours runs.
        currentSpeedX = (fromLeft) ? -Random.Range(0.5f, 2f) : Random.Range(0.5f, 2f);
        currentSpeedY = Random.Range(currentMinSpeedY, currentMaxSpeedY);

        // The animation plays faster as the horizontal speed grows.
        anim.speed = Mathf.Abs(currentSpeedX);

        effectFly.Play();
    }

    void Update()
    {
        if (!isActive)
        {
            return;
        }

        // Setting isActive to false stops later frames, but this frame still runs the height check
        // and the move below.
        if (Mathf.Abs(transform.position.x - endPosX) < 0.5f)
        {
            isActive = false;
            StartCoroutine(CoroutineDeactive(new Vector3(endPosX + 1f, maxHeight + 1f)));
        }

        if (Mathf.Abs(transform.position.y - targetPosY) < 0.02f)
        {
            RandomBehaviours();
        }

        // x moves linearly; y closes a fraction deltaTime × speedY of the remaining gap each
        // frame, so it slows near the target.
        transform.position = new Vector3(transform.position.x + Time.deltaTime * currentSpeedX, Mathf.Lerp(transform.position.y, targetPosY, Time.deltaTime * currentSpeedY));

    }

    //coroutine about deactive
    IEnumerator CoroutineDeactive(Vector3 positionDeactive)
    {
        // Moves toward a point one unit right of endPosX and one unit above maxHeight, then only
        // deactivates the object instead of despawning it.
        while (Vector3.SqrMagnitude(transform.position - positionDeactive) > 0.1f)
        {
            transform.position = Vector3.MoveTowards(transform.position, positionDeactive, Time.deltaTime * currentSpeedY);

            yield return null;
        }

        this.gameObject.SetActive(false);
    }

    //function random flow behaviours
    private void RandomBehaviours()
    {
        //random y flow
        isUp = !isUp;
        // isUp has just flipped, so targets alternate above and below. Example: at y 3, now going
        // up, offsetRandom 0.4 gives a target in 3.4–4.8 with the default maxHeight.
        offsetRandom = Random.Range(0f, 1f);
        targetPosY = (isUp) ? Random.Range(transform.position.y + offsetRandom, maxHeight) : Random.Range(minHeight, transform.position.y - offsetRandom);

        //random speed
        currentSpeedX = (fromLeft) ? -Random.Range(currentMinSpeedX, currentMaxSpeedX) : Random.Range(currentMinSpeedX, currentMaxSpeedX);
        currentSpeedY = Random.Range(currentMinSpeedY, currentMaxSpeedY);
        anim.speed = Mathf.Abs(currentSpeedX);
    }
    void OnMouseDown()
    {
        if (isActive && !GameManager.Instance.isPlayerDie)
        {
            anim.speed = 1;
            isActive = false;
            effectFly.Stop();
            anim.SetTrigger("disappear");
            // Only Coin and Gem have a pickup effect; other rewards show just the disappear
            // animation.
            switch (initialTypeReward)
            {
                case TypeReward.Coin:
                    SmartPool.Spawn(effectPickUpCoin, transform.position, Quaternion.identity);
                    break;
                case TypeReward.Gem:
                    SmartPool.Spawn(effectPickUpGem, transform.position, Quaternion.identity);
                    break;
            }
            StartCoroutine(PumpkinDeadProcess());

            AudioManager.Instance.GameplaySound.PlaySoundClickItem();
        }
    }

    IEnumerator PumpkinDeadProcess()
    {
        // The reward is granted at once; the three-second wait only delays returning the object to
        // the pool.
        rewardController.ActiveRewardKillPumpkin(initialTypeReward, this.transform.position);

        yield return new WaitForSeconds(3f);
        SmartPool.Despawn(gameObject);
    }
}
