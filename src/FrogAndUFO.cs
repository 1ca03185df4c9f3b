/*
 * Base for a creature that sits on an unfilled (table) cell of the word grid and is caught for
 * coins when that cell is filled. A single static instance, assigned by the subclass, is driven
 * through the static entry points: hint and WordFinish award a catch if the creature's cell was
 * filled, then move it to an unfilled cell of another unfinished word chosen by getSlect. Moves go
 * through Wordposition and letterPosion, which reparent it into the target cell and clear NotM
 * when the word or letter changes; subclasses react in afterGain. Catches build up in a static
 * counter that report sends and resets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FrogAndUFO : MonoBehaviour
{
	public gameCtroP game;

	protected float hight;

	/// <summary>
	/// Set true before each move and cleared by Wordposition or letterPosion when the word or
	/// letter changes, so it stays true only if the creature did not move.
	/// </summary>
	protected bool NotM;

	/// <summary>
	/// x is the word index into LevelWord and Wordv; y is the letter index within that word.
	/// </summary>
	protected point wordP = new point(0, 0);

	protected Vector2 endPosition = Vector2.zero;

	protected static FrogAndUFO single;

	private static int catchnum;

	public Image disappearIm;

	public Sprite[] disArr;

	/// <summary>
	/// Set by disappear to 0.4 s plus its starting wait, so a subclass can hold its move until the
	/// catch animation has played.
	/// </summary>
	protected float delay;

	public static void report()
	{
		// Sends a report only when catches have built up, then starts counting from zero again.
		if (catchnum != 0)
		{
			StasticsReporter.reportUFOCatch(catchnum);
			catchnum = 0;
		}
	}

	public static Transform Getsingle
	{
		get
		{
			return single.transform;
		}
	}

	public static void DontPlay()
	{
		if (single != null)
		{
			Object.Destroy(single.gameObject);
			Object.Destroy(single.disappearIm.gameObject);
		}
	}

	public virtual void init(float size)
	{
	}

	public static void hint()
	{
		if (single != null)
		{
			single.hintaction();
		}
	}

	private void hintaction()
	{
		// If the creature's cell is still unfilled, a hint does nothing here.
		if (game.Wordv[wordP.x][wordP.y].Vtype == ValueParent.type.table)
		{
			return;
		}
		addcoin();
		string value = game.LevelWord[wordP.x];
		List<string> candidates = new List<string>();
		NotM = true;
		candidates = getSlect();
		// The current word is dropped from the candidates if others remain. If it is the only one,
		// the creature moves along it to the next unfilled cell after its current one instead.
		if (candidates.Contains(value))
		{
			if (candidates.Count > 1)
			{
				candidates.Remove(value);
			}
			else
			{
				letterPosion(wordP.x, wordP.y + 1);
				afterGain(false);
				return;
			}
		}
		if (NotM && candidates.Count > 0)
		{
			int index = Random.Range(0, candidates.Count);
			Wordposition(candidates[index]);
		}
		afterGain(false);
	}

	public static void WordFinish()
	{
		if (single != null)
		{
			single.gainreFerP(false);
		}
	}

	protected void gainreFerP(bool first)
	{
		// When every word is finished, the last catch is awarded and the creature stays where it
		// is.
		if (game.LevelWord.Length == game.WordFinish.Count)
		{
			addcoin();
			return;
		}
		NotM = true;
		// The first placement awards no catch. Later, an unfilled current cell moves the creature
		// along its word from the next index; a filled cell counts as a catch.
		if (!first)
		{
			if (game.Wordv[wordP.x][wordP.y].Vtype == ValueParent.type.table)
			{
				letterPosion(wordP.x, wordP.y + 1);
			}
			else
			{
				addcoin();
			}
		}
		if (NotM)
		{
			string value = game.LevelWord[wordP.x];
			List<string> candidates = getSlect();
			if (candidates.Contains(value) && candidates.Count > 1)
			{
				candidates.Remove(value);
			}
			int index = Random.Range(0, candidates.Count);
			Wordposition(candidates[index]);
		}
		afterGain(first);
	}

	private List<string> getSlect(string word = "")
	{
		// Walks LevelWord from last to first in runs of equal length and returns the unfinished
		// words of the run with the most of them. A later run must have strictly more to win, so
		// ties go to the run nearer the end. Example: {AB, CD, EFG, HIJ, KLM}, none finished,
		// returns {KLM, HIJ, EFG}.
		List<string> slecet = new List<string>();
		List<string> bList = new List<string>();
		int groupLength = game.LevelWord[game.LevelWord.Length - 1].Length;
		bool sameLength = true;
		string current;
		for (int i = game.LevelWord.Length - 1; i > -1; i--)
		{
			current = game.LevelWord[i];
			sameLength = true;
			if (current.Length == groupLength)
			{
				if (!game.WordFinish.Contains(current) && !current.Equals(word))
				{
					bList.Add(current);
				}
			}
			else
			{
				groupLength = current.Length;
				sameLength = false;
			}
			if (!sameLength)
			{
				if (bList.Count > slecet.Count)
				{
					slecet.Clear();
					bList.ForEach(delegate(string _s)
					{
						slecet.Add(_s);
					});
					bList.Clear();
				}
				else
				{
					bList.Clear();
				}
				if (!game.WordFinish.Contains(current))
				{
					bList.Add(current);
				}
			}
			if (i == 0 && bList.Count > slecet.Count)
			{
				slecet.Clear();
				bList.ForEach(delegate(string _s)
				{
					slecet.Add(_s);
				});
			}
		}
		return slecet;
	}

	protected virtual void afterGain(bool first)
	{
	}

	private void addcoin()
	{
		StartCoroutine(disappear());
		catchnum++;
		taskInformation.instance.FrogTotal += 1;
	}

	private void getTiaozhengweizhi()
	{
		// Puts the creature 750 units to the right of the cell when the cell's world x is
		// positive, otherwise 750 to the left, in the parent's space. SetParent then keeps that
		// world position under the cell, so the move can start from off to the side.
		Transform cell = game.Wordv[wordP.x][wordP.y].transform;
		Vector2 cellPosition = cell.position;
		base.transform.SetParent(cell.parent);
		RectTransform rectTransform = base.transform as RectTransform;
		int offsetX = -750;
		if (cellPosition.x > 0f)
		{
			offsetX = 750;
		}
		rectTransform.anchoredPosition = new Vector2(offsetX, 0f);
		rectTransform.SetParent(cell);
	}

	/// <summary>
	/// Moves to the first cell of type table at index startIndex or later. NotM is cleared when the
	/// letter changes, so the frog then jumps instead of snapping.
	/// </summary>
	private void letterPosion(int n, int startIndex = 0)
	{
		ValueParent[] cells = game.Wordv[n];
		for (int i = startIndex; i < cells.Length; i++)
		{
			if (cells[i].Vtype == ValueParent.type.table)
			{
				if (wordP.y != i)
				{
					NotM = false;
				}
				wordP.y = i;
				base.transform.SetParent(cells[i].transform);
				cells[i].transform.SetAsLastSibling();
				break;
			}
		}
	}

	private void Wordposition(string word)
	{
		int wordIndex = 0;
		for (int i = 0; i < game.LevelWord.Length; i++)
		{
			if (game.LevelWord[i].Equals(word))
			{
				wordIndex = i;
				if (wordP.x != wordIndex)
				{
					NotM = false;
				}
				wordP.x = wordIndex;
				break;
			}
		}
		letterPosion(wordIndex);
	}

	private IEnumerator disappear()
	{
		// The caught cell and delay are taken before the first yield. Because the caller moves the
		// creature right after addcoin, getTiaozhengweizhi later places it beside its new cell.
		Transform parant = game.Wordv[wordP.x][wordP.y].transform;
		// Later letters wait longer: y = 4 gives 0.1 s and a delay of 0.5 s, while y = 0 or 1
		// clamps to 0 s and a delay of 0.4 s.
		float time = wordP.y * 0.05f - 0.1f;
		if (time < 0f)
		{
			time = 0f;
		}
		delay = 0.4f + time;
		yield return new WaitForSeconds(time);
		disappearIm.transform.SetParent(parant);
		disappearIm.transform.localPosition = Vector3.zero;
		disappearIm.gameObject.SetActive(true);
		getTiaozhengweizhi();
		scjinbi.single.addcoin(NewCelue.single.UfoCoin(), parant, 0.2f, false);
		WaitForSeconds ws = new WaitForSeconds(0.05f);
		// Plays eight disArr frames at 0.05 s each, 0.4 s in all, so disArr needs at least 8
		// sprites.
		for (int i = 0; i < 8; i++)
		{
			disappearIm.sprite = disArr[i];
			yield return ws;
		}
		disappearIm.gameObject.SetActive(false);
		// Once the level is solved, the creature and its effect image are destroyed and single is
		// cleared.
		if (game.sucflag)
		{
			Object.Destroy(base.gameObject);
			Object.Destroy(disappearIm.gameObject);
			single = null;
		}
	}
}
