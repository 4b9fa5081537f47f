// Does the engine's part for ZenleVia: builds the scene its scripts expect, plays the mouse, runs frames and prints what came of it.
// Usage: dotnet run --project example -- [cursorX cursorY]   (the cursor's world position; 2 1 when not given)
using System.Globalization;
using System.Linq;
using UnityEngine;
using ZenleVia;
using ZenleVia.EventChannels;
using ZenleVia.ObjectPools;

// Both numbers are parsed with the invariant culture, so a dot decimal works in any locale; fewer
// than two arguments gives (2, 1).
Vector2 cursor = args.Length > 1
    ? new Vector2(float.Parse(args[0], CultureInfo.InvariantCulture), float.Parse(args[1], CultureInfo.InvariantCulture))
    : new Vector2(2f, 1f);

// This must come first: it empties the scene, zeroes time and installs the context that resumes
// awaited code at the end of each frame.
EngineLoop.NewScene();
// A fixed seed makes every random range and circle point repeat from run to run.
Random.InitState(7);
new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
// Enemies find the player by this tag in Awake, so the player must exist before any enemy wakes.
Character player = new GameObject("Player") { tag = "Player" }.AddComponent<Character>();

// Prefabs are assets: inactive, with their serialized values set before anything wakes them.
GameObject Prefab(string name)
{
    var prefab = new GameObject(name);
    // Instantiate copies this inactive state, so pooled copies first wake when Spawn activates
    // them.
    prefab.SetActive(false);
    return prefab;
}

GameObject Enemy<TMovement>(string name, float health) where TMovement : EnemyMovement, new()
{
    GameObject enemy = Prefab(name);
    enemy.AddComponent<Character>();
    // Set writes the protected serialized field; a copy's Awake then copies it into Health.
    enemy.AddComponent<EnemyHealth>().Set("maxHealth", health);
    enemy.AddComponent<CharacterStatusEffects>();
    enemy.AddComponent<Collider2D>();
    enemy.AddComponent<Rigidbody2D>();
    enemy.AddComponent<TMovement>();
    return enemy;
}

// PoolSettings' properties have no public setter, so Set writes their backing fields.
PoolSettings Pool(string name, GameObject prefab, int size) =>
    new PoolSettings().Set("PoolName", name).Set("PoolPrefab", prefab).Set("PoolSize", size);

GameObject pools = Prefab("Pools");
pools.AddComponent<EnemyPool>()
    .Set("EnemyPools", new[] { Pool("slime", Enemy<SlimeEnemyMovement>("Slime", 40f), 3), Pool("bird", Enemy<BirdEnemyMovement>("Bird", 30f), 3) })
    .Set("BossPrefabs", new[] { Enemy<SlimeEnemyMovement>("KingSlime", 300f) });
pools.AddComponent<ParticlePool>().Set("ParticlePools", new[] { Pool("blast", Prefab("Blast"), 2) });
// Activating sends Awake to both pool components, after their fields were set above.
pools.SetActive(true);

GameObject flock = Prefab("Flock");
GameObject bat = Prefab("Bat");
bat.AddComponent<FlockEnemy>();
flock.AddComponent<Rigidbody2D>();
// flockPrefab is set while the object is inactive, so the manager's Awake already sees it.
flock.AddComponent<FlockingEnemyManager>().Set("flockPrefab", bat);
flock.transform.position = new Vector2(-6f, 5f);
flock.SetActive(true);

GameObject indicator = Prefab("Indicator");
// Set finds particlePoolName on the ActiveAbilitySO base. The settings struct is boxed, changed
// and handed back, so chained Set calls keep their values.
var areaOfEffect = ScriptableObject.CreateInstance<AreaOfEffectAbilitySO>()
    .Set("areaIndicatorPrefab", indicator).Set("particlePoolName", "blast").Set("applyStatusEffect", true)
    .Set("statusEffectSettings", new DamageStatusEffectSettings().Set("DamagePerSecond", 5f).Set("Duration", 1f));
var dash = ScriptableObject.CreateInstance<DashAbilitySO>().Set("directionIndicatorPrefab", indicator);
var wave = ScriptableObject.CreateInstance<ProjectileWaveAbility>();

// The references are kept so results can be read after death: a dead enemy stays the same object,
// only deactivated.
GameObject[] enemies =
{
    ObjectPoolManager.Spawn("enemy_slime", new Vector2(3f, 2f)),
    ObjectPoolManager.Spawn("enemy_slime", new Vector2(-3f, -1f)),
    ObjectPoolManager.Spawn("enemy_bird", new Vector2(2f, -4f)),
    ObjectPoolManager.Spawn("enemy_bird", new Vector2(5f, 1f)),
    ObjectPoolManager.Spawn("boss_KingSlime", new Vector2(0f, 6f)),
};
// 100 frames of 0.02 s give two seconds of play before the casts.
EngineLoop.Run(100);

// The player aims with the mouse, holds, releases and casts each ability.
Input.mousePosition = Camera.main.WorldToScreenPoint(cursor);
// Hold, release and use all run within one frame, with no frame between them.
foreach (ActiveAbilitySO ability in new ActiveAbilitySO[] { areaOfEffect, dash, wave })
{
    ability.HoldAbility(player);
    ability.ReleaseAbility(player);
    ability.UseAbility(player);
}
// Spheres are counted before any further frames run; CreatePrimitive names each sphere "Sphere".
int spheres = EngineLoop.Objects.Count(gameObject => gameObject.name == "Sphere");
EngineLoop.Run(60);

System.Console.WriteLine($"Cursor at {cursor}");
foreach (GameObject enemy in enemies)
{
    string state = enemy.activeSelf ? "active" : "back in its pool";
    // A dead enemy shows 0, because Die runs exactly at 0 and health is refilled only on the next
    // spawn.
    System.Console.WriteLine($"{enemy.name}: health {enemy.GetComponent<EnemyHealth>().Health:F1}, at {(Vector2)enemy.transform.position}, {state}");
}
// Instantiate names copies of the Blast prefab "Blast(Clone)"; only active ones count.
System.Console.WriteLine($"Particles playing: {EngineLoop.Objects.Count(gameObject => gameObject.name == "Blast(Clone)" && gameObject.activeSelf)}");
System.Console.WriteLine($"Player after the dash: {(Vector2)player.transform.position}");
System.Console.WriteLine($"Projectile wave: {spheres} spheres");
// Only direct children of the flock count.
System.Console.WriteLine($"Flock: {EngineLoop.Objects.Count(gameObject => gameObject.transform.parent == flock.transform)} members");

void Heard(string channel, object value) => System.Console.WriteLine($"{channel} channel: {value}");
var voidChannel = ScriptableObject.CreateInstance<VoidEventChannelSO>();
var boolChannel = ScriptableObject.CreateInstance<BoolEventChannelSO>();
var intChannel = ScriptableObject.CreateInstance<IntEventChannelSO>();
var floatChannel = ScriptableObject.CreateInstance<FloatEventChannelSO>();
var pairChannel = ScriptableObject.CreateInstance<DoubleFloatEventChannelSO>();
voidChannel.OnEventRaised += () => Heard("Void", "raised");
boolChannel.OnEventRaised += value => Heard("Bool", value);
intChannel.OnEventRaised += value => Heard("Int", value);
floatChannel.OnEventRaised += value => Heard("Float", value);
pairChannel.OnEventRaised += (first, second) => Heard("Double float", $"{first}, {second}");
voidChannel.RaiseEvent();
boolChannel.RaiseEvent(true);
intChannel.RaiseEvent(3);
floatChannel.RaiseEvent(0.5f);
pairChannel.RaiseEvent(1.5f, 2.5f);
