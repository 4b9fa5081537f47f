/*
 * In Continuous mode, each physics step points the Rigidbody2D's velocity straight at the target
 * at moveSpeed, but only while the target is within moveRange; out of range the velocity is not
 * set. A knockback impulse lasts until the next in-range step overwrites the velocity.
 */
using UnityEngine;

namespace ZenleVia
{
    /// <summary>
    /// Moves an enemy towards the player, the object tagged "Player".
    /// </summary>
    public class EnemyMovement : MonoBehaviour
    {
        [SerializeField] protected MovementBehaviour movementBehaviour = MovementBehaviour.Continuous;
        [SerializeField] private float moveSpeed = 3f;
        [SerializeField] private float moveRange = 10f;

        protected Rigidbody2D rb;
        private GameObject target;

        private void Awake()
        {
            rb = GetComponent<Rigidbody2D>();
            // The target is looked up once; if there is no active Player when the enemy wakes, the
            // enemy never moves.
            target = GameObject.FindWithTag("Player");
        }

        private void FixedUpdate()
        {
            HandleMovement();
        }

        protected virtual void HandleMovement()
        {
            if (movementBehaviour == MovementBehaviour.Continuous)
            {
                Move();
            }
        }

        public virtual void Move()
        {
            if (!IsInMoveRange()) return;
            rb.velocity = CalculateMovementVector();
        }

        protected bool IsInMoveRange()
        {
            return target != null && Vector2.Distance(transform.position, target.transform.position) <= moveRange;
        }

        protected Vector2 CalculateMovementVector()
        {
            // With moveSpeed 3 and the target 3 right and 4 up: (3, 4) / 5 × 3 = (1.8, 2.4).
            return ((Vector2)target.transform.position - (Vector2)transform.position).normalized * moveSpeed;
        }

        public void AddKnockback(Vector2 force)
        {
            rb.AddForce(force, ForceMode2D.Impulse);
        }
    }
}
