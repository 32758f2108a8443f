/*
 * Builds the markup fragments for equipment tooltip lines, wrapping each piece in makespan with a
 * style class name. Each helper returns an empty string when its values do not pass its positivity
 * check; otherwise it returns a domain label span followed by value spans. Range values print as
 * min-max with bracketed additions, and single values print with a leading plus. The contrast
 * variants compare against a reference number and choose a class: i_need_fail when below it,
 * i_value_base when equal or when the reference is zero or less, and i_need_ok otherwise.
 */
using System;

namespace InterMsg
{
	public partial class InterClient
	{
		#region Tip make string function.
        /// <summary>
        /// Prints "domain: min(+min_add)-max(+max_add)(+plus)", showing each addition only when it
        /// is positive; for example min 5, max 10, max_add 2 gives "domain: 5-10(+2)".
        /// </summary>
        private string tip_make_equip_base_base( string domain, int min,  int min_add,  int max, int max_add, int plus )
        {
            string str = "";

            // The line is dropped only when min, max+max_add and plus are all non-positive, so min
            // 0, max 0, max_add 3 still prints "0-0(+3)".
            if ( (min > 0) || ((max + max_add) > 0) || (plus > 0 ))
            {
				str = makespan( "i_domain_base", domain + ": ");
				str += makespan( "i_value_base", min.ToString() ); 
				if ( min_add > 0 )
				{
					str += makespan( "i_value_add", "(+" + min_add+ ")" );
				}
				str  += "-";

				str += makespan( "i_value_base", max + "" );
				if ( max_add > 0 )
				{
					str += makespan( "i_value_add", "(+" + max_add + ")" );
				}

				if ( plus > 0 )
				{
					str += makespan( "i_value_add", "(+" + plus + ")" );
				}
            }

            return str;
        }
        private string tip_make_equip_contrastColor( string domain, int min, int min_add, int max, int max_add, int plus , float Contrast )
        {
            string str = "";

			bool isNeedFailAdd = false;
			String colorTip = "i_need_ok";

			if(min > 0 || max+max_add > 0 || plus > 0)
			{
			
				// Only max is compared, not max_add or plus; with max 8, max_add 5 and Contrast
				// 10, the whole range is shown red.
				if(max < Contrast) isNeedFailAdd = true;
				else if(max == Contrast || Contrast <= 0) colorTip = "i_value_base";
				
				if(isNeedFailAdd)//要显示需要变红的 
				{
					str	+= "" + min;
					if ( min_add > 0 ) str += "(+" + min_add + ")";
					str  += "-";
					str +=  max;
					if ( max_add > 0 ) str += "(+" + max_add + ")";
					if ( plus > 0 ) str += "(+" + plus + ")";
					
					// In the fail case the whole plain text goes into one i_need_fail span, so the
					// additions turn red as well, instead of keeping i_value_add as in the other
					// branch.
					str = makespan("i_need_fail", str);		
				}
				else{
					str	+= makespan(colorTip, "" + min);
					if (min_add > 0) str += makespan("i_value_add", "(+" + min_add + ")");
					str += "-";
					str +=  makespan(colorTip, "" + max);
					if (max_add > 0) str += makespan("i_value_add", "(+" + max_add + ")");
					if (plus > 0) str += makespan("i_value_add", "(+" + plus + ")");
				}

				// The label is added in front after the value text is built, because the fail
				// branch wraps the value text in a single span.
				str = makespan("i_domain_base", domain + ": ") + str;
			}
            return str;
        }

		
        private string tip_make_equip_base_adv_contrastColor( string domain, int _value, int _add,float Contrast , string unit="", int plus = 0, int washadd = 0)
        {
            string str = "";
			
			bool isNeedFailAdd = false;
			String colorTip = "i_need_ok";

			if(_value+_add > 0)
			{
                
				// Compares the sum _value+_add; for example _value 3, _add 2 and Contrast 5 are
				// equal, so the class is i_value_base.
				if(_value+_add < Contrast) isNeedFailAdd = true;
				else if(_value+_add == Contrast || Contrast <= 0) colorTip = "i_value_base"; 
				
				
				if(isNeedFailAdd)//要显示需要变红的 
				{
                    if (_add > 0)
						str =  "+" + (_value + _add) + unit;
					else
						str =  "+" + _value + unit;
		

					// plus and washadd share one bracket, so plus 2 and washadd 1 show "(+3)".
					if (plus > 0 || washadd > 0)
						str += "(+" + (plus + washadd) + unit + ")";

                    str = makespan("i_need_fail", str);					

				}
				else{
                    // When _add is positive, the total uses i_value_add whatever colorTip was
                    // chosen.
                    if (_add > 0)
						str += makespan("i_value_add", "+"  + (_value+_add) + unit);
					else
						str += makespan(colorTip, "+"  + _value + unit); 
					
                    if (plus > 0 || washadd > 0)
						str += makespan("i_value_add", "(+" + (plus + washadd) + unit + ")");
				}

                str = makespan("i_domain_adv", domain + ": ") + str;
			}
            return str;
        }
		
        /// <summary>
        /// Same layout as the contrast version without any comparison: the printed number already
        /// includes _add.
        /// </summary>
        private string tip_make_equip_base_adv( string domain, int _value, int _add, string unit="", int plus = 0, int washadd = 0)
        {
            string str = "";

			if(_value+_add > 0)
			{
				str = makespan("i_domain_adv", domain + ": ");

				if (_add > 0)
					str += makespan("i_value_add", "+"  + (_value+_add) + unit);
				else
					str += makespan("i_value_base", "+"  + _value + unit);

				if (plus > 0 || washadd > 0)
					str += makespan("i_value_add", "(+" + (plus + washadd) + unit + ")");
			}
            return str;
        }

        /// <summary>
        /// Interleaves three labels with two values, and prints nothing unless both values are
        /// positive.
        /// </summary>
        private string tip_make_equip_base_adv_2_param(string param1, int value1, string param2, int value2, string param3)
        {
            string str = "";
            if (value1 > 0 && value2 > 0)
            {
                str = makespan("i_domain_adv", param1) + makespan("i_value_base", "" + value1);
                str += makespan("i_domain_adv", param2) + makespan("i_value_base", "" + value2);
                str += makespan("i_domain_adv", param3);
            }
            return str;
        }

		/// <summary>
		/// When ChangeColor is set there is no empty case, so a total of zero still prints. The
		/// label is followed by a colon with no space.
		/// </summary>
		private string tip_make_equip_base_Effectiveness(string domain, int _value, int _add, int contrast_value, int contrast_add,bool ChangeColor)
		{
			string str = "";

			if (ChangeColor)
			{
				// Totals are compared: greater gives i_need_ok, less gives i_need_fail, and equal
				// gives i_power.
				if (_value + _add > contrast_value + contrast_add)
				{
					str = makespan("i_need_ok", domain + ":" + (_value + _add ));

				}
				else if (_value + _add < contrast_value + contrast_add)
				{
					str = makespan("i_need_fail", domain + ":" + (_value + _add ));
				}
				else
				{
					str = makespan("i_power", domain + ":" + (_value + _add));
				}

				
			}
			else
			{
				if (_value + _add > 0)
				{
					str = makespan("i_power", domain + ":" + (_value + _add));

				}
			}
			return str;
		}

		private string tip_make_equip_CombatEffectiveness(InterItem item,InterItemDef item_define, InterItem item_Icontrast, InterItemDef item_contrast, bool ChangeColor)
		{

			string str = "";
			string tempStr = "";
			// Comparison happens only when both compared objects are non-null. The item's
			// effectiveness is passed as _add with _value 0, and the compared item's effectiveness
			// is passed as contrast_value.
			if (ChangeColor && item_Icontrast != null && item_contrast != null)
			{
				tempStr = tip_make_equip_base_Effectiveness(PromptString.cItemTipPower, 0, item.mComat_effectiveness, item_Icontrast.mComat_effectiveness, 0, ChangeColor);
				if (tempStr.Length > 0)
				{
					if (str.Length > 0)
					{

						str += "<br>";
					}
					str += tempStr;
				}

			}
			else
			{
				tempStr = tip_make_equip_base_Effectiveness(PromptString.cItemTipPower, 0, item.mComat_effectiveness, 0, 0, false);
				if (tempStr.Length > 0)
				{
					if (str.Length > 0)
					{

						str += "<br>";
					}
					str += tempStr;
				}

			}
			return str;

		}
        #endregion
	}
}
