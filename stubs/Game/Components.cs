// Stand-in for the game's components that the plug-in only finds, switches off or removes:
// empty components that hold no game logic.
using UnityEngine;

/// <summary>
/// Every class in this file has an empty body, unlike the game's own, so none of them holds data or
/// runs game logic. Only whether one is present, enabled or removed can be seen.
/// </summary>
public class Action_AskBingBong : MonoBehaviour { }
public class Action_Consume : MonoBehaviour { }
public class Action_ModifyStatus : MonoBehaviour { }
public class Action_PlayAnimation : MonoBehaviour { }
public class Action_RestoreHunger : MonoBehaviour { }
public class Action_ThrowAchievement : MonoBehaviour { }
public class AnimationVFX : MonoBehaviour { }
public class AudioLoop : MonoBehaviour { }
public class BackpackStabilizer : MonoBehaviour { }
public class Beetle : MonoBehaviour { }
public class BingBong : MonoBehaviour { }
public class BingBongShieldWhileHolding : MonoBehaviour { }
public class Biome : MonoBehaviour { }
public class BiomeVariant : MonoBehaviour { }
public class Bonkable : MonoBehaviour { }
public class Breakable : MonoBehaviour { }
public class CenterOfMass : MonoBehaviour { }
public class Condor : MonoBehaviour { }
public class DestroyAfterTime : MonoBehaviour { }
public class Dynamite : MonoBehaviour { }
public class EarlyWorm : MonoBehaviour { }
public class EventOnItemCollision : MonoBehaviour { }
public class FireOnTouch : MonoBehaviour { }
public class FrogTongue : MonoBehaviour { }
public class GhostFire : MonoBehaviour { }
public class GiantTreeAchievementZone : MonoBehaviour { }
public class Item : MonoBehaviour { }
public class ItemCooking : MonoBehaviour { }
public class ItemImpactSFX : MonoBehaviour { }
public class ItemParticles : MonoBehaviour { }
public class ItemPhysicsSyncer : MonoBehaviour { }
public class ItemUseFeedback : MonoBehaviour { }
public class MobItem : MonoBehaviour { }
public class MobItemPhysicsSyncer : MonoBehaviour { }
public class MushroomBounceBadgeTracker : MonoBehaviour { }
public class OrbThatMakesYouSleepy : MonoBehaviour { }
public class PhysicsSyncer : MonoBehaviour { }
public class RemoveAfterSeconds : MonoBehaviour { }
public class Rotate : MonoBehaviour { }
public class RotateTransformOnPickup : MonoBehaviour { }
public class ScaleIn : MonoBehaviour { }
public class Scorpion : MonoBehaviour { }
public class SFX_PlayOneShot : MonoBehaviour { }
public class SlipperyJellyfish : MonoBehaviour { }
public class SpawnGameObject : MonoBehaviour { }
public class StickyCactus : MonoBehaviour { }
public class TombCheck : MonoBehaviour { }
public class Tornado : MonoBehaviour { }
public class TrackableNetworkObject : MonoBehaviour { }
public class TriggerEvent : MonoBehaviour { }
public class TumbleWeed : MonoBehaviour { }
public class VariantObject : MonoBehaviour { }
public class VenusFlyTrap : MonoBehaviour { }
public class VoiceThief : MonoBehaviour { }

namespace Peak
{
    public class BreakableHelper : MonoBehaviour { }
    public class ItemOptimizer : MonoBehaviour { }
    public class PhotonCleanupHelper : MonoBehaviour { }
    public class RandomizeAnimatorParameter : MonoBehaviour { }
}

namespace Peak.Island
{
    // The plug-in imports this namespace and uses nothing from it.
    public class IslandPlaceholder { }
}

namespace Portningsbolaget
{
    public class HashGridItem : MonoBehaviour { }
}
