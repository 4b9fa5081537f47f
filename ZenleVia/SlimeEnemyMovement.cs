using UnityEngine;

namespace ZenleVia
{
    public class SlimeEnemyMovement : EnemyMovement
    {
        [ConditionalField("movementBehaviour", MovementBehaviour.Continuous, ConditionalFieldAttribute.DisablingType.DontDraw)][SerializeField] private float moveTimer = 1f;
        [ConditionalField("movementBehaviour", MovementBehaviour.Continuous, ConditionalFieldAttribute.DisablingType.DontDraw)][SerializeField] private Vector2 moveTimerOffset = new Vector2(0.5f, 1.5f);
        [SerializeField] private float randomMoveAngle = 30f;
        [SerializeField] private float randomMoveStrenght = 2f;
        private float moveOffset;
        private float elapsedTime;

        void Start()
        {
            // Picked once per slime so slimes in a group hop out of step.
            moveOffset = Random.Range(moveTimerOffset.x, moveTimerOffset.y);
        }

        protected override void HandleMovement()
        {
            if (movementBehaviour != MovementBehaviour.Continuous) return;

            // Waits moveTimer plus moveOffset between hops; with 1 and 0.8 that is 1.8 s.
            if (elapsedTime < moveTimer + moveOffset)
            {
                elapsedTime += Time.deltaTime;
            }
            else
            {
                elapsedTime = 0f;
                Move();
            }
        }


        /// <summary>
        /// Inherited from the enemy movement type, each enemy type has their own movement implementation.
        /// Pushes the enemy towards its target with a random angle added to the direction.
        /// </summary>
        public override void Move()
        {
            if (!IsInMoveRange()) return;
            Vector2 movementVector = CalculateMovementVector();
            float randomAngle = Random.Range(-randomMoveAngle, randomMoveAngle);
            // Turned from the direction to the target.
            float radiansAngle = Mathf.Deg2Rad * randomAngle + Mathf.Atan2(movementVector.y, movementVector.x);
            Vector2 addToAngle = new Vector2(Mathf.Cos(radiansAngle), Mathf.Sin(radiansAngle));
            // Adds a fixed-length push within ±randomMoveAngle of the target direction.
            movementVector += (addToAngle * randomMoveStrenght);
            rb.AddForce(movementVector, ForceMode2D.Impulse);
        }
    }
}
