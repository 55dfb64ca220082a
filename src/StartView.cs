/*
 * Drives three start buttons and their arrow animations. Initialize gives each arrow its index and
 * the OnEvent callback, and SetViewReady shows everything and restarts Idle. SetViewGame hides the
 * buttons, plays Dig on the chosen arrow and Exit on the others, and OnEvent hides the arrow whose
 * index it receives. Both lists need at least three entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StartView : MonoBehaviour
{
	public List<Transform> ButtonTransforms;
	public List<AnimationObject> ArrowObjects;

	public void Initialize()
	{
		for (int i = 0; i < 3; i++)
		{
			ArrowObjects[i].Index = i;
			ArrowObjects[i].OnAnimEvent = OnEvent;
		}
	}

	public void SetViewReady()
	{
		for (int i = 0; i < 3; i++)
		{
			ButtonTransforms[i].gameObject.SetActive(true);
			ArrowObjects[i].gameObject.SetActive(true);
			ArrowObjects[i].Animator.Play("Idle", 0, 0f);
		}
	}

	public void SetViewGame(int index)
	{
		for (int i = 0; i < 3; i++)
		{
			ButtonTransforms[i].gameObject.SetActive(false);
			if (i!=index)
			{
				ArrowObjects[i].Animator.CrossFade("Exit", .1f);
			}
			else
			{
				ArrowObjects[i].Animator.CrossFade("Dig", .1f);
			}
		}
	}

	public void OnEvent(int index)
	{
		ArrowObjects[index].gameObject.SetActive(false);
	}
}
