using System;
using UnityEngine;

/// <summary>
/// Container for the AI Fuzzy Logic Definitions.
/// </summary>
[Serializable]
public class AIDefinitions
{
    public DamageDefinitions        damage;      // Definitions for "Damage" AI properties
    public DistanceDefinitions      distance;    // Definitions for "Distance" AI properties
    public DesirabilityDefinitions  desirability;// Definitions for "Desirability" AI properties
    public HealthDefinitions        health;      // Definitions for "Health" AI properties
    public SpeedDefinitions         speed;       // Definitions for "Speed" AI properties
}

/// <summary>
/// AI Fuzzy Logic Damage properties definitions. <para/>
/// All the definitions must be a number between 0 and 1.
/// </summary>
[Serializable]
public class DamageDefinitions
{
    /// <summary>
    /// Five levels rising in equal 0.05 steps, from 0.05 to 0.25.
    /// </summary>
    public float veryWeak = 0.05f;
    public float weak = 0.10f;
    public float medium = 0.15f;
    public float strong = 0.20f;
    public float veryStrong = 0.25f;
}

/// <summary>
/// AI Fuzzy Logic Distance properties definitions. <para/>
/// All the definitions must be a number between 0 and 1.
/// </summary>
[Serializable]
public class DistanceDefinitions
{
    /// <summary>
    /// Spread across the 0 to 1 range, from 0.05 up to 0.95.
    /// </summary>
    public float veryClose = 0.05f;
    public float close = 0.25f;
    public float mid = 0.50f;
    public float far = 0.75f;
    public float veryFar = 0.95f;
}

/// <summary>
/// AI Fuzzy Logic Desirability properties definitions. <para/>
/// All the definitions must be a number between 0 and 1,
/// where 0 is the lowest definition (i.e.: theWorstOption = 0).
/// </summary>
[Serializable]
public class DesirabilityDefinitions
{
    /// <summary>
    /// No initializer, so it is 0 as the summary requires.
    /// </summary>
    public float theWorstOption;
    public float veryUndesirable = 0.15f;
    public float undesirable = 0.30f;
    public float notBad = 0.45f;
    public float desirable = 0.60f;
    public float veryDesirable = 0.80f;
    public float theBestOption = 1;
}

/// <summary>
/// AI Fuzzy Logic Health properties definitions. <para/>
/// All the definitions must be a number between 0 and 1,
/// where 0 is the lowest definition (i.e.: dead = 0).
/// </summary>
[Serializable]
public class HealthDefinitions
{
    /// <summary>
    /// The two ends come first, dead 0 and healthy 1, then wound levels falling from 0.9 to 0.1.
    /// </summary>
    public float dead = 0;
    public float healthy = 1;
    public float scratched = 0.9f;
    public float lightlyWounded = 0.8f;
    public float moderatelyWounded = 0.6f;
    public float seriouslyWounded = 0.4f;
    public float criticallyWounded = 0.2f;
    public float almostDead = 0.1f;
}

/// <summary>
/// AI Fuzzy Logic Speed properties definitions.
/// </summary>
[Serializable]
public class SpeedDefinitions
{
    /// <summary>
    /// Unlike the other definitions these are not limited to 0 to 1; they run from 0.5 to 7.
    /// </summary>
    public float verySlow = 0.5f;
    public float slow = 1;
    public float normal = 3;
    public float fast = 5;
    public float veryFast = 7;
}

#region Advanced AI Options

[Serializable]
public class AIAdvancedOptions
{
    public float           timeBetweenActions      = 0.05f;
    /// <summary>
    /// Left uninitialized, so it defaults to 0; playRandomMoves likewise starts false.
    /// </summary>
    public float           timeBetweenDecisions;
    public float           aggressiveness          = 0.5f;
    public float           ruleCompliance          = 0.9f;
    public bool            playRandomMoves;
    public float           comboEfficiency         = 1.00f;
    public float           movementDuration        = 0.1f;
    /// <summary>
    /// An int, unlike the float timings around it.
    /// </summary>
    public int             buttonSequenceInterval  = 1;
    public AIDesirability  defaultDesirability;
    /// <summary>
    /// Created inline so a new options object always has reaction parameters.
    /// </summary>
    public AIReactionParameters reactionParameters = new AIReactionParameters();
    public AIAttackDesirabilityCalculation attackDesirabilityCalculation = AIAttackDesirabilityCalculation.Max;
}

/// <summary>
/// Reaction parameters to modify the conditions evaluation when the AI is choosing a reaction decision
/// </summary>
[Serializable]
public class AIReactionParameters
{
    public bool attackWhenEnemyIsBlocking = true;
    /// <summary>
    /// Fields here without an initializer start false.
    /// </summary>
    public bool attackWhenEnemyIsDown;
    public bool inputWhenBlocking = true;
    public bool inputWhenDown;
    public bool inputWhenStunned = true;
    public bool stopBlockingWhenEnemyIsStunned = true;
    public bool enableAttackTypeFilter = true;
    public bool enableGaugeFilter = true;
    public bool enableAttackSpeedFilter;
    public bool enableDistanceFilter = true;
    public bool enableDamageFilter = true;
    public bool enableHitConfirmTypeFilter = true;
    public bool enableHitTypeFilter = true;
}

#endregion // Advanced AI Options

#region AI Events

/// <summary>
/// Base class for the events that control the AI boolean inputs.
/// </summary>
[Serializable]
public class AIEvent : ICloneable
{
    public bool             enabled         = true;
    public AIBoolean        boolean;
    /// <summary>
    /// Hidden from the Inspector but still serialized, as it is public.
    /// </summary>
    [HideInInspector]
    public bool             conditionsToggle;
    /// <summary>
    /// Starts as an empty array rather than null.
    /// </summary>
    public AICondition[]    conditions      = new AICondition[0];
    
    /// <summary>
    /// Returns object, so callers must cast back to AIEvent.
    /// </summary>
    public object Clone()
    {
        return CloneObject.Clone(this, true);
    }
}

#endregion // AI Events
