/*
 * Runs one character through a run using a CharacterController. SetAnimatedCharacter stores a
 * prefab, and Reset builds the visible body from it at the active world's spawn point, so
 * SetAnimatedCharacter must come before Reset. Reset also restores every obstacle. Update moves
 * forward only after Run sets a positive speed. It applies steering and gravity, turns a queued
 * Jump into a jump on a grounded frame, and kills the character after more than one second in the
 * air. Die and Finish end the run and tell GameLogic once each, and collisions with colliders that
 * have no Obstacle component call Die.
 */
using System;
using UnityEngine;
using System.Xml.Serialization;

public class Character : MonoBehaviour, IGameEngineAnimatedCharacter
{
    public Animator animator;
    public float speedV = 0;
    public float speedH = 0;
    public float moveSpeedH = 7;
    public float moveSpeedV = 25;
    public float initialCameraHeight;
    public Collider collider;

    public CharacterController characterController;
    Vector3 moveDirection = Vector3.zero;

    public float moveSpeed;

    public float jumpSpeed;
    public float gravity;
    bool jumpOnNextFrame = false;

    public bool didDie = false;
    public bool didFinish = false;

    public AudioClip audioClipFootDown;
    public AudioSource audioSource;
    public float lastAudioTime;
    public AudioClip audioClipImpact;

    public bool wasGrounded = true;
    public bool jumping = false;
    public bool falling = false;
    GameLogic gameLogic;
    float nonGroundedTime = 0;
    public float timeSinceEndGame = 0;

    [HideInInspector]
    public GameEngineAnimatedCharacter character;
    [HideInInspector]
    public GameEngineAnimatedCharacter characterPrefab;

    public ParticleSystem prefabParticleBurn;
    public ParticleSystem particleBurn;
    public AudioClip[] audioFalling;
    public float ragdollVelocityMultiplier = 10.0f;

    void Start()
    {
        gameLogic = GameLogic.Instance();

        audioSource = GetComponent<AudioSource>();
        characterController = GetComponent<CharacterController>();
        initialCameraHeight = Camera.main.transform.position.y;
    }

    public void SetAnimatedCharacter(GameEngineAnimatedCharacter animatedCharacter)
    {
        // Only the prefab is stored here; the instance is created and replaced in Reset.
        this.characterPrefab = animatedCharacter;
    }

    public void Reset()
    {
        // Removes the particle effect left by an earlier Burn.
        if (particleBurn != null)
        {
            Destroy(particleBurn.gameObject);
        }
        this.timeSinceEndGame = 0;
        this.nonGroundedTime = 0;

        if (character != null)
        {
            Destroy(character.gameObject);
        }
        
        transform.position = gameLogic.activeWorld.spawnPosition.position;
        transform.rotation = Quaternion.identity;
        // The new body is placed under this transform at the spawn point and uses the shared
        // animator, replacing the instance destroyed above.
        character = characterPrefab.InstantiateCharacter(
            transform, this, transform.position, Quaternion.identity, animator
        );
        character.EnableAnimation();

        speedV = 0;
        speedH = 0;
        jumpOnNextFrame = false;
        animator.Play("IdleRun", -1, 0.1f);
        animator.speed = 1;

        // Die (with ragdoll) and Finish disable the controller, so a new run must turn it back on.
        characterController.enabled = true;
        didDie = false;
        didFinish = false;

        wasGrounded = true;
        this.jumping = false;
        this.falling = false;

        //Obstacle reset
        Obstacle[] obstacles = (FindObjectsOfType(typeof(Obstacle))) as Obstacle[];
        if (obstacles != null && obstacles.Length > 0)
        {
            foreach (Obstacle o in obstacles)
            {
                o.ResetObstacle();
            }
        }
    }

    public void EnableRagdollForBody (Rigidbody body, GameEngineAnimatedCharacter character)
    {
        // Pushes the body along +z with a force of multiplier times a random factor; with the
        // default 10 this ranges from 7 to 20.
        body.AddForce(new Vector3 (0, 0, 1) * (ragdollVelocityMultiplier * UnityEngine.Random.Range (0.7f, 2f)));
    }

    void Update()
    {
        // A nonzero z means WatchAtCube stored a target. Once the character passes it or the run
        // ends, the target is cleared and watchForward fires only once.
        if (this.gameLogic.lastCubePosition.z != 0)
        {
            if (
                this.transform.position.z > this.gameLogic.lastCubePosition.z
                || this.didDie || this.didFinish
            )
            {
                this.gameLogic.lastCubePosition = Vector3.zero;
                animator.SetTrigger("watchForward");
            }
        }

        this.lastAudioTime += Time.deltaTime;

        if (this.didDie || this.didFinish)
        {
            this.timeSinceEndGame += Time.deltaTime;
        }

        // Nothing moves until Run gives a positive speed, and nothing moves after the run has
        // ended.
        if (!this.didDie && !this.didFinish && speedV > 0)
        {
            animator.SetFloat("speedV", speedV);

            if (speedH == 0)
            {
                // With no steering, the animator value decays by 0.8 each frame (1, 0.8, 0.64, …)
                // for a smooth return, while ±1 snaps at once.
                animator.SetFloat("speedH", animator.GetFloat("speedH") * 0.8f);
            }
            else if (speedH == 1)
            {
                animator.SetFloat("speedH", 1);
            }
            else if (speedH == -1)
            {
                animator.SetFloat("speedH", -1);
            }

            // After a ragdoll death the controller is disabled, so Move must not be reached.
            if (!this.characterController.enabled)
            {
                return;
            }

            // For example, speedH -1 and speedV 1 with the defaults give x = -7 and z = 25 units
            // per second.
            moveDirection.x = speedH * moveSpeedH;
            moveDirection.z = speedV * moveSpeedV;

            if (characterController.isGrounded)
            {
                this.nonGroundedTime = 0;
                moveDirection.y = 0;
                jumping = false;
                falling = false;

                // On the first grounded frame after being airborne, land is skipped if a jump is
                // queued, because the jump trigger follows at once.
                if (!this.wasGrounded)
                {
                    if (!jumpOnNextFrame)
                    {
                        animator.SetTrigger("land");
                    }
                    FootDown();
                }

                // A Jump requested in the air waits here until the next grounded frame.
                if (jumpOnNextFrame)
                {
                    animator.SetTrigger("jump");
                    moveDirection.y = jumpSpeed;
                    jumpOnNextFrame = false;
                    jumping = true;
                }
            }
            else
            {
                this.nonGroundedTime += Time.deltaTime;
            }

            // After 0.2 s airborne without a jump, the falling animation starts once.
            if (this.nonGroundedTime > 0.2 && !jumping && !falling)
            {
                falling = true;
                animator.SetTrigger("falling");
            }

            // More than one second off the ground counts as falling to death, with a raised pitch
            // and a random falling clip.
            if (this.nonGroundedTime > 1)
            {
                this.audioSource.pitch = 1.25f;
                this.audioSource.PlayOneShot(audioFalling[
                    UnityEngine.Random.Range(0, this.audioFalling.Length)
                ]);
                this.Die();
                return;
            }

            // Saved before gravity and Move, so the next frame can detect a landing.
            this.wasGrounded = characterController.isGrounded;

            // Vertical speed builds up while airborne, because y is reset to zero only on grounded
            // frames.
            moveDirection.y -= gravity * Time.deltaTime;
            characterController.Move(moveDirection * Time.deltaTime);
        }
    }

    void LateUpdate()
    {

    }

    public void Jump()
    {
        // Only queues the jump; Update applies it on a grounded frame.
        this.jumpOnNextFrame = true;
    }

    public void Die(bool ragdoll = true)
    {
        // The guard keeps repeated hits from calling OnDie more than once per run.
        if (!didDie)
        {
            if (ragdoll)
            {
                // With ragdoll false the controller stays enabled, so only the flag and the
                // GameLogic notice change.
                character.EnableRagdoll();
                characterController.enabled = false;
            }

            didDie = true;
            gameLogic.OnDie();
        }
    }

    public void Finish()
    {
        if (!didFinish)
        {
            didFinish = true;
            animator.enabled = false;
            characterController.enabled = false;
            character.gameObject.SetActive(false);
            gameLogic.OnFinish();
        }
    }

    public void Burn()
    {
        // Hides the body and spawns the burn particles at the current position without setting
        // didDie; Reset destroys the particles.
        if (!didDie)
        {
            audioSource.PlayOneShot(audioClipImpact);
            character.gameObject.SetActive(false);
            particleBurn = ((GameObject)Instantiate(
                prefabParticleBurn.gameObject, transform.position, Quaternion.identity
            )).GetComponent<ParticleSystem>();
        }
    }

    public void Impact()
    {
        audioSource.PlayOneShot(audioClipImpact);
    }

    public void Run(float speed)
    {
        // Also re-enables the controller, so Run can restart movement after Finish or a ragdoll.
        this.characterController.enabled = true;
        speedV = speed;
    }

    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        // Obstacles decide their own effect; a hit on any collider without an Obstacle is a crash.
        Obstacle obstacle = hit.gameObject.GetComponent<Obstacle>();
        if (obstacle != null)
        {
            obstacle.OnControllerHit(hit, this.gameLogic, this);
            return;
        }
        else
        {
            this.Impact();
            this.Die();
        }
    }

    public void FootDown()
    {
        // Footstep sounds play at most once every 0.3 s, and only while alive and grounded.
        if (
            !this.didDie
            && this.characterController.isGrounded
            && this.lastAudioTime > 0.3f
        )
        {
            lastAudioTime = 0;
            audioSource.PlayOneShot(this.audioClipFootDown);
        }
    }

    public void WatchAtCube(Vector3 position)
    {
        // Setting a nonzero target starts the check in Update that later fires watchForward.
        this.gameLogic.lastCubePosition = position;
        animator.SetTrigger("watchAtCube");
    }
}
