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
            return 0;
        }

        public static int SegmentationActionOverwrite() 
        {
            return 1;
        }

        /// <summary>
        /// The discount type values run from 0 to 18, in steps of one. Changing a number changes
        /// what is sent for existing callers.
        /// </summary>
        public static int DiscountTypeNotSet() 
        {
            return 0;
        }

        public static int DiscountTypePriceOverride() 
        {
            return 1;
        }

        public static int DiscountTypePriceRule()
        {
            return 2;
        }

        public static int DiscountTypePromotion()
        {
            return 3;
        }

        public static int DiscountTypeSeniorCitizen()
        {
            return 4;
        }

        public static int DiscountTypeMarkdown()
        {
            return 5;
        }

        public static int DiscountTypeCoupon()
        {
            return 6;
        }

        public static int DiscountTypeQuantityDiscount()
        {
            return 7;
        }

        public static int DiscountTypeRebate()
        {
            return 8;
        }

        public static int DiscountTypeCashDiscount()
        {
            return 9;
        }

        public static int DiscountTypeTradeDiscount()
        {
            return 10;
        }

        public static int DiscountTypeTradeInKind()
        {
            return 11;
        }

        public static int DiscountTypePromptPaymentDiscount()
        {
            return 12;
        }

        public static int DiscountTypeGeneralDiscount()
        {
            return 13;
        }

        public static int DiscountTypeGiftVoucher()
        {
            return 14;
        }

        public static int DiscountTypeFlexibleDiscount()
        {
            return 15;
        }

        public static int DiscountTypeRewardProgram()
        {
            return 16;
        }

        public static int DiscountTypeManufacturerReward()
        {
            return 17;
        }

        public static int DiscountTypeCreditCardReward()
        {
            return 18;
        }

        /// <summary>
        /// The order status values run from 0 to 12. Status values share numbers with discount
        /// types, so the field decides the meaning.
        /// </summary>
        public static int StatusNotSet()
        {
            return 0;
        }

        public static int StatusMisc()
        {
            return 1;
        }

        public static int StatusPreOrder()
        {
            return 2;
        }

        public static int StatusBackOrder()
        {
            return 3;
        }

        public static int StatusPending()
        {
            return 4;
        }

        public static int StatusHold()
        {
            return 5;
        }

        public static int StatusProcessing()
        {
            return 6;
        }

        public static int StatusShipped()
        {
            return 7;
        }

        public static int StatusCompleted()
        {
            return 8;
        }

        public static int StatusReturned()
        {
            return 9;
        }

        public static int StatusCanceled()
        {
            return 10;
        }

        public static int StatusUnknown()
        {
            return 11;
        }

        public static int StatusClosed()
        {
            return 12;
        }
    }
}
