/*
 * Dashes the character a fixed distance toward the mouse and damages enemies along the path. While
 * the ability is held, one lazily created indicator shows the path: it is stretched to
 * damageWidth, placed at the midpoint and rotated to the aim. On execute, a circle sweep from the
 * start position damages enemies at once. Then the character's position is interpolated to the
 * target over dashDuration. OnEnd destroys the indicator so the next hold creates it again.
 */
using ZenleVia.Utils;
using UnityEngine;

namespace ZenleVia
{
    [CreateAssetMenu(menuName = "Gameplay/Abilities/DashAbility", fileName = "new dashAbility")]
    public class DashAbilitySO : DamageAbilitySO
    {
        [Header("Ability-specific settings")]
        [SerializeField] private float dashRange = 10f;
        [SerializeField] private float dashDuration = 0.25f;
        /// <summary>
        /// Used both as the indicator's x scale and as the radius of the damage sweep.
        /// </summary>
        [SerializeField] private float damageWidth = 0.5f;
        [SerializeField] private GameObject directionIndicatorPrefab;

        private GameObject directionIndicator;

        /// <summary>
        /// The indicator is centred half the range ahead and rotated by the aim angle. For example,
        /// aiming straight up gives direction (0, 1), angle 90 and, with the default range 10, a
        /// centre 5 units above the character.
        /// </summary>
        public override void HoldAbility(Character character)
        {
            //Toggle direction indicator
            if (directionIndicator == null)
            {
                directionIndicator = Instantiate(directionIndicatorPrefab);
            }

            directionIndicator.SetActive(true);

            //Align with width
            directionIndicator.transform.localScale = new Vector3(damageWidth, 1);

            //Get direction
            Vector2 direction = MouseInputUtility.GetDirectionToMouse(character.transform.position).normalized;

            //Get adjusted location
            Vector2 indicatorpos = (Vector2)character.transform.position + (direction * (dashRange / 2));

            //Get angle
            float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;

            //Draw
            directionIndicator.transform.SetPositionAndRotation(indicatorpos, Quaternion.Euler(0, 0, angle));
        }

        /// <summary>
        /// Expects HoldAbility to have created the indicator.
        /// </summary>
        public override void ReleaseAbility(Character character)
        {
            directionIndicator.SetActive(false);
        }

        protected override void ExecuteAbility(Character character)
        {
            //Get direction
            Vector2 direction = MouseInputUtility.GetDirectionToMouse(character.transform.position).normalized;
            // The target is always a full dashRange away whatever the cursor distance, because the
            // direction is normalized; the sweep below does not change it.
            Vector2 targetPosition = (Vector2)character.transform.position + (direction * dashRange);

            //Damage enemies by sweeping a wide raycast
            foreach (var hit in Physics2D.CircleCastAll(character.transform.position, damageWidth, direction, dashRange))
            {
                // Every enemy with EnemyHealth along the sweep takes full baseDamage, with no
                // falloff, before the character starts moving.
                if (hit.transform.TryGetComponent(out EnemyHealth enemy))
                {
                    DamageCharacter(enemy, baseDamage);
                }
            }

            //Set player
            InterpolationUtilities.LerpVector2Async(
                character.transform.position,
                targetPosition,
                dashDuration,
                lerpedPos => character.transform.position = lerpedPos,
                InterpolationUtilities.EasingMethods.EaseInBack);
        }

        /// <summary>
        /// Calls base.OnEnd first, then destroys the indicator if it exists.
        /// </summary>
        public override void OnEnd()
        {
            base.OnEnd();

            if (directionIndicator != null)
            {
                Destroy(directionIndicator);
            }
        }
    }
}
