/*
 * Registers an item definition in the client's mItemDesp2 under its type id, builds an InterItem
 * of that type, calls ItemTip and checks fragments of the markup text it returns. The first test
 * covers the name colour, the weight and level lines, a base-only damage range and the order of
 * the plus definitions. The second test covers a mount's MC and SC ranges with the item's own
 * additions.
 */
using InterMsg;
using Xunit;

public class ItemTipTests
{
	[Fact]
	public void EquipmentTipHoldsNameAndStatLines()
	{
		InterClient client = new InterClient();
		client.mMainCharacter.mLevel = 30;
		client.mMainCharacter.mJob = 100;

		InterItemDef def = new InterItemDef();
		def.mTypeID = 30001;
		def.mName = "屠龙刀12";
		def.mQuality = 3;
		def.mNeedType = 100;
		def.mNeedParam = 20;
		def.mDC = 5;
		def.mDCMax = 9;
		def.mWeight = 12;
		def.mDesp = "";
		InterItemPlusDef later = new InterItemPlusDef();
		later.mItemPlusDef = 2;
		later.mNeedType = (int)AttrPlus.PLUS_NEED_LEVEL;
		later.mNeedParam1 = 40;
		later.mDC = 3;
		later.mDCMax = 4;
		InterItemPlusDef first = new InterItemPlusDef();
		first.mItemPlusDef = 1;
		first.mNeedType = (int)AttrPlus.PLUS_NEED_JIANDING;
		first.mAC = 1;
		first.mACMax = 2;
		def.mPlusA.Add(later);
		// The rank-2 definition goes in before the rank-1 one, so the list starts out of rank
		// order.
		def.mPlusA.Add(first);
		client.mItemDesp2[def.mTypeID] = def;

		InterItem item = new InterItem();
		item.mTypeID = def.mTypeID;
		item.mName = def.mName;
		item.mDuration = 5000;
		item.mDuraMax = 10000;

		string tip = client.ItemTip(item, def, null, null, false, true, true, 0);

		// the digits go from the name, and the quality colours it
		Assert.Contains("[fffa00]            屠龙刀[-]", tip);
		Assert.Contains(PromptString.cItemTipWeight + "12", tip);
		Assert.Contains(PromptString.cItemNeedLevel + "20", tip);
		// DC 5 to 9 shows as two bare base values with no "(+n)" part, because this item sets no
		// DC additions.
		Assert.Contains("[i_value_base]5[-]-[i_value_base]9[-]", tip);
		// both plus definitions, in rank order
		Assert.True(tip.IndexOf("(未鉴定)") >= 0 && tip.IndexOf("(未鉴定)") < tip.IndexOf("(等级 40)"));
		// The test expects ItemTip to leave def.mPlusA itself sorted by rank, not just to print it
		// sorted.
		Assert.Equal(new object[] { first, later }, def.mPlusA.ToArray());
	}

	// a mount item's MC and SC show its own lower and upper additions
	[Fact]
	public void MountTipShowsTheItemsOwnAdditions()
	{
		InterClient client = new InterClient();
		InterItemDef def = new InterItemDef();
		def.mTypeID = 600001;
		def.mName = "马鞍";
		def.mDesp = "";
		def.mMC = 2;
		def.mMCMax = 5;
		def.mSC = 4;
		def.mSCMax = 8;
		client.mItemDesp2[def.mTypeID] = def;

		InterItem item = new InterItem();
		item.mTypeID = def.mTypeID;
		item.mName = def.mName;
		item.mAddMC = 1;
		item.mAddMCMax = 3;
		item.mAddSC = 2;
		item.mAddSCMax = 6;

		string tip = client.ItemTip(item, def, null, null, false, true, true, 0);

		// The base MC 2 and 5 come from the definition, and the "(+1)" and "(+3)" come from the
		// item's mAddMC and mAddMCMax.
		Assert.Contains("[i_value_base]2[-][i_value_add](+1)[-]-[i_value_base]5[-][i_value_add](+3)[-]", tip);
		Assert.Contains("[i_value_base]4[-][i_value_add](+2)[-]-[i_value_base]8[-][i_value_add](+6)[-]", tip);
	}
}
