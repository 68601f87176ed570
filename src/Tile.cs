using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One cell of a slot machine reel (Line). Slot s of a reel sits s cell heights up, two below the
/// reel's origin; a roll moves each cell to its new slot.
/// </summary>
public class Tile : MonoBehaviour
{
	public float height;
	public SlotMachine slotMachine;
	public Line lineScript;
	public int idx;

	// 0-2 are the coin cells, 3-5 the gem cells (SlotMachine.InitArena).
	int tileType;

	Coroutine moveCoroutine;

	/// <summary>
	/// Shows the coin prize for the first half of the cells, the gem prize for the rest.
	/// </summary>
	public void SetTileType(int type)
	{
		tileType = type;
		Image image = GetComponent<Image>();
		if (image != null && slotMachine != null && slotMachine.spriteForReward.Length > 1)
		{
			image.sprite = tileType < 3 ? slotMachine.spriteForReward[0] : slotMachine.spriteForReward[1];
		}
	}

	Vector3 SlotPosition(int slot)
	{
		return Vector3.up * slot * height - (height * 2) * Vector3.up;
	}

	/// <summary>
	/// Places the cell at a slot at once.
	/// </summary>
	public void MoveTo(int slot)
	{
		if (moveCoroutine != null)
		{
			StopCoroutine(moveCoroutine);
			moveCoroutine = null;
		}
		transform.localPosition = SlotPosition(slot);
	}

	/// <summary>
	/// Moves the cell to a slot over a short time, at an even speed when isLinear, else slowing
	/// down at the end.
	/// </summary>
	public void TweenMoveTo(int slot, bool isLinear)
	{
		if (moveCoroutine != null)
		{
			StopCoroutine(moveCoroutine);
		}
		moveCoroutine = StartCoroutine(Move(SlotPosition(slot), isLinear ? 0.1f : 0.3f, isLinear));
	}

	IEnumerator Move(Vector3 target, float duration, bool isLinear)
	{
		Vector3 start = transform.localPosition;
		float elapsed = 0f;
		while (elapsed < duration)
		{
			elapsed += Time.deltaTime;
			float t = Mathf.Clamp01(elapsed / duration);
			if (!isLinear)
			{
				t = 1f - (1f - t) * (1f - t);
			}
			transform.localPosition = Vector3.Lerp(start, target, t);
			yield return null;
		}
		transform.localPosition = target;
		moveCoroutine = null;
	}
}
