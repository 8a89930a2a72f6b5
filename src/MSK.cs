/*
 * Fills a skill panel of five label pairs with a header and a localized description for the
 * character chosen in a UICharacter. A public entry point clears the labels, then picks one of
 * four coroutines by the character's cpuid; any other cpuid starts none and leaves the labels
 * cleared. Each coroutine waits briefly and then writes entries 0 to 4. It reads values from the
 * cskList entry for that cpuid, scaled through UICPManager by skill level (csklv) or by character
 * level (getclv), and pushes them into StringData templates. Two helpers turn a base value plus a
 * scaled stat into a whole-number string, using one shared scratch field.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Exposes its last-awakened instance through a static field, so other code can reach it as
/// MSK.instance; the coroutines run on this component, so they stop if its GameObject is
/// deactivated.
/// </summary>
public class MSK : MonoBehaviour
{
	/// <summary>
	/// Each entry needs at least two labels: lable[0] takes the header (PASSIVE, cooldown, MP or HP
	/// cost) and lable[1] the description. The coroutines write indexes 0 to 4, so the array needs
	/// at least five entries or they throw IndexOutOfRangeException.
	/// </summary>
	public MSKList[] skList;
	/// <summary>
	/// Scratch value that getdmg0 and getdmg1 write and format at once; nothing else reads it, so
	/// it carries no state between calls.
	/// </summary>
	float sk_amount;

	/// <summary>
	/// Stays null until some MSK runs Awake; with several MSK objects the last one to wake wins.
	/// </summary>
	public static MSK instance = null;

	private void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Clears every entry's pair of labels, then starts the coroutine matching _selt.slider.cpuid
	/// (cp0 to cp3). Calling it again before the 0.05 s delay ends leaves two coroutines pending,
	/// and the one started later writes last.
	/// </summary>
	public void setSKList(UICharacter _selt)
    {
		//Reset 텍스트 내용
		for (int i = 0; i < skList.GetLength(0); i++)
        {
			// Every entry is blanked, including any past index 4, which no coroutine refills.
			skList[i].lable[0].text = System.String.Empty;
			skList[i].lable[1].text = System.String.Empty;
		}
		//cpu캐릭터별 텍스트
		if (_selt.slider.cpuid == cpuid.cp0) StartCoroutine(setInfo0(_selt));
		else if (_selt.slider.cpuid == cpuid.cp1) StartCoroutine(setInfo1(_selt));
		else if (_selt.slider.cpuid == cpuid.cp2) StartCoroutine(setInfo2(_selt));
		else if (_selt.slider.cpuid == cpuid.cp3) StartCoroutine(setInfo3(_selt));
	}

	/// <summary>
	/// Layout for cp0: slot 0 is a passive and slots 1 to 4 show only a cooldown header. Cooldowns
	/// take level-indexed cv values, while descriptions take v values scaled by skill level.
	/// </summary>
	IEnumerator setInfo0(UICharacter _selt)
    {
		// WaitForSeconds uses scaled time, so the labels stay blank at least 0.05 s, and they
		// never fill while Time.timeScale is 0.
		yield return new WaitForSeconds(0.05f);
		skList[0].lable[0].text = "PASSIVE";
		// The passive scales with the character level from Gamedata.getclv rather than a skill
		// level, since a passive has no csklv slot here; s_0_0 gets two values.
		skList[0].lable[1].text = string.Format(StringData.GetGameText("s_0_0", null),
			UICPManager.Instance.getcskv1(Gamedata.instance.getclv(_selt.cx), UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[0].v[3], UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[0].v[0]),
			UICPManager.Instance.getcskv1(Gamedata.instance.getclv(_selt.cx), UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[0].v[3], UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[0].v[2]));
        // The index is di applied to the slot's skill level, minus one. If di gives 3, cv[2] is
        // read, so di must give at least 1 and no more than cv's length.
        skList[1].lable[0].text = string.Format("CoolTime {0}s",
			CKManager.instance.ds(UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[1].cv[CKManager.instance.di(_selt.slider.csklv[1])-1]));
		// s_0_1 gets four arguments, and the third is a damage figure from getdmg0 using stat row
		// 4. A template with a placeholder above {3} makes string.Format throw FormatException.
		skList[1].lable[1].text = string.Format(StringData.GetGameText("s_0_1", null),
			UICPManager.Instance.getcskv0(_selt.slider.csklv[1],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[1].v[0]), 
			UICPManager.Instance.getcskv0(_selt.slider.csklv[1],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[1].v[1]),
			getdmg0(_selt, UICPManager.Instance.getcskv0(_selt.slider.csklv[1], UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[1].v[3]), 
				UICPManager.Instance.getcskv0(_selt.slider.csklv[1], UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[1].v[4]),4),
			UICPManager.Instance.getcskv0(_selt.slider.csklv[1], UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[1].v[5]));
		// Same cooldown pattern, for slot 2 with csklv[2].
		skList[2].lable[0].text = string.Format("CoolTime {0}s",
			CKManager.instance.ds(UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[2].cv[CKManager.instance.di(_selt.slider.csklv[2])-1]));
		// Four level-scaled values, skipping v[6]; the template must number its placeholders 0 to
		// 3.
		skList[2].lable[1].text = string.Format(StringData.GetGameText("s_0_2", null),
			UICPManager.Instance.getcskv0(_selt.slider.csklv[2],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[2].v[3]),
			UICPManager.Instance.getcskv0(_selt.slider.csklv[2],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[2].v[4]),
			UICPManager.Instance.getcskv0(_selt.slider.csklv[2],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[2].v[5]),
			UICPManager.Instance.getcskv0(_selt.slider.csklv[2],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[2].v[7]));
		skList[3].lable[0].text = string.Format("CoolTime {0}s",
			CKManager.instance.ds(UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[3].cv[CKManager.instance.di(_selt.slider.csklv[3])-1]));
		// Mixes a skill-level damage figure with a character-level value from getcskv1, so this
		// line changes when either level changes.
		skList[3].lable[1].text = string.Format(StringData.GetGameText("s_0_3", null),
			getdmg0(_selt, UICPManager.Instance.getcskv0(_selt.slider.csklv[3],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[3].v[1]), 
				UICPManager.Instance.getcskv0(_selt.slider.csklv[3],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[3].v[2]),4),
			UICPManager.Instance.getcskv1(Gamedata.instance.getclv(_selt.cx), UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[3].v[5], UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[3].v[6]));
		// Slot 4 shows its cooldown the same way as slots 1 to 3.
		skList[4].lable[0].text = string.Format("CoolTime {0}s",
			CKManager.instance.ds(UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[4].cv[CKManager.instance.di(_selt.slider.csklv[4])-1]));
		skList[4].lable[1].text = string.Format(StringData.GetGameText("s_0_4", null),
			UICPManager.Instance.getcskv0(_selt.slider.csklv[4],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[4].v[1]),
			UICPManager.Instance.getcskv0(_selt.slider.csklv[4],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[4].v[2]));
	}
    /// <summary>
    /// Layout for cp1: each active header shows a resource cost from rs and a cooldown from cv.
    /// Both are read at the same di(level) minus one index, so rs and cv must be at least as long
    /// as the highest index di can give.
    /// </summary>
    IEnumerator setInfo1(UICharacter _selt)
	{
		// Same scaled-time delay as the other coroutines.
		yield return new WaitForSeconds(0.05f);
		skList[0].lable[0].text = string.Format("PASSIVE");
		// The passive reads v[0] through ds unscaled, and a damage figure from getdmg1 with
		// df-converted inputs, which scales by character level.
		skList[0].lable[1].text = string.Format(StringData.GetGameText("s_1_0", null),
			CKManager.instance.ds(UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[0].v[0]),
			getdmg1(_selt,CKManager.instance.df(UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[0].v[1]),
			CKManager.instance.df(UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[0].v[2])));
		// The header shows a cost and a cooldown for slot 1.
		skList[1].lable[0].text = string.Format("MP {0} / CoolTime {1}s",
			CKManager.instance.ds(UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[1].rs[CKManager.instance.di(_selt.slider.csklv[1]) - 1]), 
			CKManager.instance.ds(UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[1].cv[CKManager.instance.di(_selt.slider.csklv[1])-1]));
		// The damage figures for cp1 use stat row 9 in getdmg0, while cp0 uses row 4.
		skList[1].lable[1].text = string.Format(StringData.GetGameText("s_1_1", null),
			getdmg0(_selt,UICPManager.Instance.getcskv0(_selt.slider.csklv[1],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[1].v[0]),
			UICPManager.Instance.getcskv0(_selt.slider.csklv[1],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[1].v[1]),9),
			UICPManager.Instance.getcskv0(_selt.slider.csklv[1],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[1].v[2]));
		skList[2].lable[0].text = string.Format("MP {0} / CoolTime {1}s",
			CKManager.instance.ds(UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[2].rs[CKManager.instance.di(_selt.slider.csklv[2]) - 1]),
			CKManager.instance.ds(UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[2].cv[CKManager.instance.di(_selt.slider.csklv[2])-1]));
		// s_1_2 gets a single damage figure.
		skList[2].lable[1].text = string.Format(StringData.GetGameText("s_1_2", null),
			getdmg0(_selt,UICPManager.Instance.getcskv0(_selt.slider.csklv[2],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[2].v[0]),
				UICPManager.Instance.getcskv0(_selt.slider.csklv[2],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[2].v[1]),9));
		skList[3].lable[0].text = string.Format("MP {0} / CoolTime {1}s",
			CKManager.instance.ds(UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[3].rs[CKManager.instance.di(_selt.slider.csklv[3]) - 1]), 
			CKManager.instance.ds(UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[3].cv[CKManager.instance.di(_selt.slider.csklv[3])-1]));
		// Six arguments: two scaled values, a stat-based damage (getdmg0), a character-level
		// damage (getdmg1) fed with skill-scaled inputs, and a final scaled value.
		skList[3].lable[1].text = string.Format(StringData.GetGameText("s_1_3", null),
			UICPManager.Instance.getcskv0(_selt.slider.csklv[3],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[3].v[0]),
			UICPManager.Instance.getcskv0(_selt.slider.csklv[3],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[3].v[1]),
			getdmg0(_selt,UICPManager.Instance.getcskv0(_selt.slider.csklv[3],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[3].v[2]),
				UICPManager.Instance.getcskv0(_selt.slider.csklv[3],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[3].v[3]),9),
			getdmg1(_selt,UICPManager.Instance.getcskv0(_selt.slider.csklv[3],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[3].v[6]),
				UICPManager.Instance.getcskv0(_selt.slider.csklv[3],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[3].v[7])),
			UICPManager.Instance.getcskv0(_selt.slider.csklv[3],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[3].v[8]));
		skList[4].lable[0].text = string.Format("MP {0} / CoolTime {1}s",
			CKManager.instance.ds(UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[4].rs[CKManager.instance.di(_selt.slider.csklv[4]) - 1]), 
			CKManager.instance.ds(UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[4].cv[CKManager.instance.di(_selt.slider.csklv[4])-1]));
		// Two level-scaled values for slot 4.
		skList[4].lable[1].text = string.Format(StringData.GetGameText("s_1_4", null),
			UICPManager.Instance.getcskv0(_selt.slider.csklv[4],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[4].v[0]),
			UICPManager.Instance.getcskv0(_selt.slider.csklv[4],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[4].v[1]));
	}
    /// <summary>
    /// Layout for cp2: slots 0 and 2 are passives. Slot 2 still takes its value from csklv[2], so
    /// that passive scales with a skill level.
    /// </summary>
    IEnumerator setInfo2(UICharacter _selt)
	{
		yield return new WaitForSeconds(0.05f);
		skList[0].lable[0].text = string.Format("PASSIVE");
		// Only one unscaled value, so s_2_0 must use only {0}.
		skList[0].lable[1].text = string.Format(StringData.GetGameText("s_2_0", null),
			CKManager.instance.ds(UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[0].v[0]));
		skList[1].lable[0].text = string.Format("MP {0} / CoolTime {1}s",
			CKManager.instance.ds(UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[1].rs[CKManager.instance.di(_selt.slider.csklv[1]) - 1]), 
			CKManager.instance.ds(UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[1].cv[CKManager.instance.di(_selt.slider.csklv[1])-1]));
		// getdmg0 gets a base of 0f, so the figure is only getvInfo(4)[0] times the scaled value.
		// For example, 40 × 1.25 = 50 gives "50".
		skList[1].lable[1].text = string.Format(StringData.GetGameText("s_2_1", null),
			UICPManager.Instance.getcskv0(_selt.slider.csklv[1],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[1].v[0]),
			getdmg0(_selt,0f,UICPManager.Instance.getcskv0(_selt.slider.csklv[1],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[1].v[1]),4));
		// This slot is a passive, so it has no cost or cooldown to show.
		skList[2].lable[0].text = string.Format("PASSIVE");
		skList[2].lable[1].text = string.Format(StringData.GetGameText("s_2_2", null),
			UICPManager.Instance.getcskv0(_selt.slider.csklv[2],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[2].v[0]));
		skList[3].lable[0].text = string.Format("MP {0} / CoolTime {1}s",
			CKManager.instance.ds(UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[3].rs[CKManager.instance.di(_selt.slider.csklv[3]) - 1]),
			CKManager.instance.ds(UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[3].cv[CKManager.instance.di(_selt.slider.csklv[3])-1]));
		// Two stat-row-4 damage figures from separate v pairs, then one plain scaled value.
		skList[3].lable[1].text = string.Format(StringData.GetGameText("s_2_3", null),
			getdmg0(_selt,UICPManager.Instance.getcskv0(_selt.slider.csklv[3],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[3].v[0]),
				UICPManager.Instance.getcskv0(_selt.slider.csklv[3],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[3].v[1]),4),
			getdmg0(_selt,UICPManager.Instance.getcskv0(_selt.slider.csklv[3],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[3].v[2]),
				UICPManager.Instance.getcskv0(_selt.slider.csklv[3],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[3].v[3]),4),
			UICPManager.Instance.getcskv0(_selt.slider.csklv[3],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[3].v[4]));
		skList[4].lable[0].text = string.Format("MP {0} / CoolTime {1}s",
			CKManager.instance.ds(UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[4].rs[CKManager.instance.di(_selt.slider.csklv[4]) - 1]), 
			CKManager.instance.ds(UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[4].cv[CKManager.instance.di(_selt.slider.csklv[4])-1]));
		// Three level-scaled values.
		skList[4].lable[1].text = string.Format(StringData.GetGameText("s_2_4", null),
			UICPManager.Instance.getcskv0(_selt.slider.csklv[4],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[4].v[0]),
			UICPManager.Instance.getcskv0(_selt.slider.csklv[4],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[4].v[1]),
			UICPManager.Instance.getcskv0(_selt.slider.csklv[4],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[4].v[2]));
	}
	/// <summary>
	/// Layout for cp3: slots 2 and 3 show an HP cost from rs, while slots 1 and 4 show only a
	/// cooldown.
	/// </summary>
	IEnumerator setInfo3(UICharacter _selt)
	{
		yield return new WaitForSeconds(0.05f);
		skList[0].lable[0].text = string.Format("PASSIVE");
		// All four passive values go through ds without level scaling.
		skList[0].lable[1].text = string.Format(StringData.GetGameText("s_3_0", null),
			CKManager.instance.ds(UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[0].v[0]),
			CKManager.instance.ds(UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[0].v[1]),
			CKManager.instance.ds(UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[0].v[2]),
			CKManager.instance.ds(UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[0].v[3]));
		// Cooldown only for slot 1.
		skList[1].lable[0].text = string.Format("CoolTime {0}s",
			CKManager.instance.ds(UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[1].cv[CKManager.instance.di(_selt.slider.csklv[1])-1]));
		// Two stat-row-9 damage figures from separate v pairs.
		skList[1].lable[1].text = string.Format(StringData.GetGameText("s_3_1", null),
			getdmg0(_selt,UICPManager.Instance.getcskv0(_selt.slider.csklv[1],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[1].v[0]), 
				UICPManager.Instance.getcskv0(_selt.slider.csklv[1],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[1].v[1]),9),
			getdmg0(_selt,UICPManager.Instance.getcskv0(_selt.slider.csklv[1],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[1].v[2]), 
				UICPManager.Instance.getcskv0(_selt.slider.csklv[1],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[1].v[3]),9));
		// Cost and cooldown for slot 2, under the HP label.
		skList[2].lable[0].text = string.Format("HP {0} / CoolTime {1}s",
			CKManager.instance.ds(UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[2].rs[CKManager.instance.di(_selt.slider.csklv[2]) - 1]),
			CKManager.instance.ds(UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[2].cv[CKManager.instance.di(_selt.slider.csklv[2])-1]));
		// The second argument repeats the getdmg0 formula inline with column 4 of stat row 0. For
		// example, a scaled base of 100, a stat of 30 and a scaled factor of 0.5 give 115, shown
		// as "115".
		skList[2].lable[1].text = string.Format(StringData.GetGameText("s_3_2", null),
			CKManager.instance.ds(UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[2].v[0]),
			(UICPManager.Instance.getcskv0(_selt.slider.csklv[2],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[2].v[2])+(_selt.getvInfo(0)[4] * UICPManager.Instance.getcskv0(_selt.slider.csklv[2],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[2].v[3]))).ToString("#0"),
			CKManager.instance.ds(UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[2].v[4]),
			CKManager.instance.ds(UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[2].v[1]));
		// Same HP-labelled cost and cooldown for slot 3.
		skList[3].lable[0].text = string.Format("HP {0} / CoolTime {1}s",
			CKManager.instance.ds(UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[3].rs[CKManager.instance.di(_selt.slider.csklv[3]) - 1]), 
			CKManager.instance.ds(UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[3].cv[CKManager.instance.di(_selt.slider.csklv[3])-1]));
		// Sums three terms: a scaled base, getvInfo(0)[0] times one scaled factor, and
		// getvInfo(9)[0] times another. For example, 50 + 20×2 + 10×3 = 120 gives "120".
		skList[3].lable[1].text = string.Format(StringData.GetGameText("s_3_3", null),
			(UICPManager.Instance.getcskv0(_selt.slider.csklv[3],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[3].v[0])+(_selt.getvInfo(0)[0]*UICPManager.Instance.getcskv0(_selt.slider.csklv[3],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[3].v[1]))+(_selt.getvInfo(9)[0]*UICPManager.Instance.getcskv0(_selt.slider.csklv[3],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[3].v[2]))).ToString("#0"),
			UICPManager.Instance.getcskv0(_selt.slider.csklv[3],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[3].v[3]));
		// Cooldown only for slot 4.
		skList[4].lable[0].text = string.Format("CoolTime {0}s",
			CKManager.instance.ds(UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[4].cv[CKManager.instance.di(_selt.slider.csklv[4])-1]));
		// The first value is unscaled. The other two use the same v[3], v[4] and row 9, so s_3_4
		// receives the same figure as {1} and {2}.
		skList[4].lable[1].text = string.Format(StringData.GetGameText("s_3_4", null),
			CKManager.instance.ds(UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[4].v[1]),
			getdmg0(_selt,UICPManager.Instance.getcskv0(_selt.slider.csklv[4],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[4].v[3]),
				UICPManager.Instance.getcskv0(_selt.slider.csklv[4],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[4].v[4]),9),
			getdmg0(_selt,UICPManager.Instance.getcskv0(_selt.slider.csklv[4],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[4].v[3]),
				UICPManager.Instance.getcskv0(_selt.slider.csklv[4],UICPManager.Instance.cskList[(int)_selt.slider.cpuid].info[4].v[4]),9));
	}
	/// <summary>
	/// Returns f + getvInfo(x)[0] × f2 as a whole number; x picks the stat row. For example, f =
	/// 100, a stat of 50 and f2 = 1.5 give 175, shown as "175".
	/// </summary>
	string getdmg0(UICharacter _selt, float f, float f2, int x)
	{
		sk_amount = f + (_selt.getvInfo(x)[0] * f2);
		// The "#0" format rounds to the nearest whole number and always shows at least one digit,
		// so 0.4 shows as "0" and 174.6 as "175".
		return sk_amount.ToString("#0");
	}
	/// <summary>
	/// Same shape as getdmg0, but the multiplier is the character level from Gamedata.getclv. For
	/// example, arg0 = 10, level 5 and arg1 = 2 give 20, shown as "20".
	/// </summary>
	string getdmg1(UICharacter _selt, float arg0, float arg1)
	{
		sk_amount = arg0 + (Gamedata.instance.getclv(_selt.cx) * arg1);
		return sk_amount.ToString("#0");
	}

	/// <summary>
	/// Works like setSKList but clears only some entries before starting the same coroutine, so the
	/// other entries keep their old text until the coroutine overwrites slots 0 to 4.
	/// </summary>
	public void setSKList_copy(UICharacter _selt)
    {
		// Steps by three from index 1, so it clears 1, 4, 7 and so on. With five entries, only
		// slots 1 and 4 are blanked.
		for (int i = 1; i < skList.GetLength(0); i+=3)
		{
			skList[i].lable[0].text = string.Empty;
			skList[i].lable[1].text = string.Empty;
		}
		// Same cpuid dispatch as setSKList; an unmatched cpuid starts nothing and leaves the old
		// text in the slots that were not cleared.
		if (_selt.slider.cpuid == cpuid.cp0) StartCoroutine(setInfo0(_selt));
		else if (_selt.slider.cpuid == cpuid.cp1) StartCoroutine(setInfo1(_selt));
		else if (_selt.slider.cpuid == cpuid.cp2) StartCoroutine(setInfo2(_selt));
		else if (_selt.slider.cpuid == cpuid.cp3) StartCoroutine(setInfo3(_selt));
	}
}
