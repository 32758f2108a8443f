/*
 * One shop entry: its slot, goods and item type ids, count, price kind, current and earlier price,
 * and limit and requirement parameters.
 */
namespace InterMsg
{
    /// <summary>
    /// 商品
    /// </summary>
    public class InterGoods
    {
        public int pos = 0;
        public int good_id = 0;
        public int type_id = 0;
        public int number = 0;
        public int price_type = 0;
        public int price = 0;
        public int oldprice = 0;

        public int limit_type;
        public int limit_param;
        public int need_param;
    }

}
