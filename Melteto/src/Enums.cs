/*
 * Groups the enums for segmentation action, order status and discount type as nested types of
 * Enums, so callers refer to them as Enums.Status and so on.
 */
namespace Melteto
{
    public class Enums
    {
        public enum SegmentationAction
        {
            Update,
            Overwrite
        }

        /// <summary>
        /// Values are implicit and start at 0 in declaration order, so NotSet is 0 and Closed is
        /// 12. Inserting a member renumbers every member after it.
        /// </summary>
        public enum Status
        {
            NotSet,
            Misc,
            PreOrder,
            BackOrder,
            Pending,
            Hold,
            Processing,
            Shipped,
            Completed,
            Returned,
            Canceled,
            Unknown,
            Closed
        }

        public enum DiscountType
        {
            NotSet,
            PriceOverride,
            PriceRule,
            Promotion,
            SeniorCitizen,
            Markdown,
            Coupon,
            QuantityDiscount,
            Rebate,
            CashDiscount,
            TradeDiscount,
            TradeInKind,
            PromptPaymentDiscount,
            GeneralDiscount,
            GiftVoucher,
            FlexibleDiscount,
            RewardProgram,
            ManufacturerReward,
            CreditCardReward
        }
    }
}
