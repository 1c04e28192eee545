/*
 * Hands the core Melteto.Enums values to platform callers as plain ints through static methods,
 * one per enum member, in three groups: segmentation actions, discount types and order statuses.
 * Each method only casts its member to int, so the number returned is whatever the core enum
 * defines, and nothing is stored between calls.
 */
namespace Melteto.Android
{
    /// <summary>
    /// Wire values for segmentation actions, discount types and order statuses. They are used as
    /// MeltetoItem.DiscountType, MeltetoItem.Status and the matching MeltetoOrder fields.
    /// </summary>
    public class Enums
    {
        /// <summary>
        /// Segmentation actions are the first argument of SetProfileFields.
        /// </summary>
        public static int SegmentationActionUpdate() 
        {
            // The full Melteto.Enums path is required here, since inside this namespace a bare
            // Enums would resolve to this class itself and the member lookup would fail.
            return (int)Melteto.Enums.SegmentationAction.Update;
        }

        public static int SegmentationActionOverwrite() 
        {
            // Differs from the update wrapper only in the member it casts; both results go to the
            // same parameter, so a caller picks one or the other for each call.
            return (int)Melteto.Enums.SegmentationAction.Overwrite;
        }

        /// <summary>
        /// The discount type values are the positions in Melteto.Enums.DiscountType, from 0 to 18.
        /// Reordering that enum changes what is sent for existing callers.
        /// </summary>
        public static int DiscountTypeNotSet() 
        {
            // A MeltetoItem whose DiscountType is never assigned holds 0, the default of int, so a
            // value from this group should be set whenever that default is not what is meant.
            return (int)Melteto.Enums.DiscountType.NotSet;
        }

        public static int DiscountTypePriceOverride() 
        {
            // Like every wrapper below, this returns the same number on every call; enum members
            // are constants, so the int is fixed into this assembly when it is compiled against
            // the core enum.
            return (int)Melteto.Enums.DiscountType.PriceOverride;
        }

        public static int DiscountTypePriceRule()
        {
            return (int)Melteto.Enums.DiscountType.PriceRule;
        }

        public static int DiscountTypePromotion()
        {
            return (int)Melteto.Enums.DiscountType.Promotion;
        }

        public static int DiscountTypeSeniorCitizen()
        {
            return (int)Melteto.Enums.DiscountType.SeniorCitizen;
        }

        public static int DiscountTypeMarkdown()
        {
            return (int)Melteto.Enums.DiscountType.Markdown;
        }

        public static int DiscountTypeCoupon()
        {
            return (int)Melteto.Enums.DiscountType.Coupon;
        }

        public static int DiscountTypeQuantityDiscount()
        {
            return (int)Melteto.Enums.DiscountType.QuantityDiscount;
        }

        public static int DiscountTypeRebate()
        {
            return (int)Melteto.Enums.DiscountType.Rebate;
        }

        public static int DiscountTypeCashDiscount()
        {
            return (int)Melteto.Enums.DiscountType.CashDiscount;
        }

        public static int DiscountTypeTradeDiscount()
        {
            return (int)Melteto.Enums.DiscountType.TradeDiscount;
        }

        public static int DiscountTypeTradeInKind()
        {
            return (int)Melteto.Enums.DiscountType.TradeInKind;
        }

        public static int DiscountTypePromptPaymentDiscount()
        {
            return (int)Melteto.Enums.DiscountType.PromptPaymentDiscount;
        }

        public static int DiscountTypeGeneralDiscount()
        {
            return (int)Melteto.Enums.DiscountType.GeneralDiscount;
        }

        public static int DiscountTypeGiftVoucher()
        {
            return (int)Melteto.Enums.DiscountType.GiftVoucher;
        }

        public static int DiscountTypeFlexibleDiscount()
        {
            return (int)Melteto.Enums.DiscountType.FlexibleDiscount;
        }

        public static int DiscountTypeRewardProgram()
        {
            return (int)Melteto.Enums.DiscountType.RewardProgram;
        }

        public static int DiscountTypeManufacturerReward()
        {
            return (int)Melteto.Enums.DiscountType.ManufacturerReward;
        }

        public static int DiscountTypeCreditCardReward()
        {
            // Last discount wrapper. A member added to the core DiscountType enum has no method
            // here until one is written, though callers could still pass its raw number.
            return (int)Melteto.Enums.DiscountType.CreditCardReward;
        }

        /// <summary>
        /// The order status values run from 0 to 12. Status values share numbers with discount
        /// types, so the field decides the meaning.
        /// </summary>
        public static int StatusNotSet()
        {
            // As with DiscountType, a MeltetoItem.Status that is never assigned holds 0.
            return (int)Melteto.Enums.Status.NotSet;
        }

        public static int StatusMisc()
        {
            return (int)Melteto.Enums.Status.Misc;
        }

        public static int StatusPreOrder()
        {
            return (int)Melteto.Enums.Status.PreOrder;
        }

        public static int StatusBackOrder()
        {
            return (int)Melteto.Enums.Status.BackOrder;
        }

        public static int StatusPending()
        {
            return (int)Melteto.Enums.Status.Pending;
        }

        public static int StatusHold()
        {
            return (int)Melteto.Enums.Status.Hold;
        }

        public static int StatusProcessing()
        {
            return (int)Melteto.Enums.Status.Processing;
        }

        public static int StatusShipped()
        {
            return (int)Melteto.Enums.Status.Shipped;
        }

        public static int StatusCompleted()
        {
            return (int)Melteto.Enums.Status.Completed;
        }

        public static int StatusReturned()
        {
            return (int)Melteto.Enums.Status.Returned;
        }

        public static int StatusCanceled()
        {
            return (int)Melteto.Enums.Status.Canceled;
        }

        public static int StatusUnknown()
        {
            return (int)Melteto.Enums.Status.Unknown;
        }

        public static int StatusClosed()
        {
            // Last status wrapper. The class keeps no fields, so these methods can be called in
            // any order and at any time, even before a MeltetoClient exists.
            return (int)Melteto.Enums.Status.Closed;
        }
    }
}
