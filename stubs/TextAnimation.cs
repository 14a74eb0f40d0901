// Stand-in for the types of the text-animation package that ActionVariableProgression and
// EffectAction use.
using UnityEngine;

public enum ValueProgression { Constant, Random }

public enum EasingEquation { Linear }

public enum AnimatePerOptions { Letter, Word, Line }

public class AnimationProgressionVariables
{
	public int m_letter, m_word, m_line;

	public int GetValue(AnimatePerOptions option)
	{
		return option == AnimatePerOptions.Letter ? m_letter : option == AnimatePerOptions.Word ? m_word : m_line;
	}
}

public class EffectManager : MonoBehaviour
{
}
