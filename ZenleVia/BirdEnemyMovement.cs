/*
 * Pushes an enemy toward its target while a cosine wave over time sways both velocity axes;
 * outside its move range it does nothing.
 */
using UnityEngine;

namespace ZenleVia
{
    public class BirdEnemyMovement : EnemyMovement
    {
        [SerializeField] private float waveSpeed = 5f;
        [SerializeField] private float waveAmplitude = 1.4f;
        public override void Move()
        {
            if (!IsInMoveRange()) return;
            float yVelAdjust = Mathf.Cos(Time.time * waveSpeed) * waveAmplitude;
            Vector2 movementVector = CalculateMovementVector();
            // Each axis gets half the wave: with amplitude 1.4 the added value runs from -0.7 to
            // 0.7.
            movementVector.x += yVelAdjust / 2f;
            movementVector.y += yVelAdjust / 2f;
            rb.velocity = movementVector;
        }
    }
}
