/*
 * Holds per-action progression settings and chooses which animate-per option is used when a
 * progression index is read.
 */
using UnityEngine;

[System.Serializable]
public class ActionVariableProgression
{
	#region Variables
	
	public ValueProgression m_progression;
	public EasingEquation m_ease_type;
	
	public bool m_is_offset_from_last;
	public bool m_to_to_bool;
	public bool m_unique_randoms;
	
	public AnimatePerOptions m_animate_per;
	public bool m_override_animate_per_option;
	
	#endregion
	#region Methods

	public bool UniqueRandom
	{
		get
		{ 
			// True only when the progression mode is Random and unique randoms are enabled, so any
			// other mode ignores m_unique_randoms.
			return this.m_progression == ValueProgression.Random && this.m_unique_randoms;
		}
	}

	public int GetProgressionIndex(AnimationProgressionVariables progression_variables, AnimatePerOptions animate_per_default)
	{
		// The stored m_animate_per is passed to GetValue only when the override flag is set;
		// otherwise the caller's default is used.
		return progression_variables.GetValue(this.m_override_animate_per_option ? this.m_animate_per : animate_per_default);
	}

	#endregion
}
