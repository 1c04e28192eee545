/*
 * Turns app lifecycle, profile, notification-click and order calls into JSON events posted to the
 * mobile endpoint. Each public method builds a DTO for its event, serializes it with Json.NET, and
 * passes the string with an EventAction number to PostContentToApi. That method wraps it with the
 * current device token, hardware ID and platform type, refreshes the bearer token when it has
 * expired, and posts through MeltetoAPIClient. OnEnterForeground runs RegisterDeviceInformation
 * only on its first call, then checks whether a new session has begun.
 */
using Newtonsoft.Json;
using Push.Models;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Melteto
{
    public abstract class MeltetoClientBase : IMeltetoClient
    {
        /// <summary>
        /// These explicit numeric codes are sent as AppEventDto.EventAction. No member has 2 or 3,
        /// and the codes stay fixed if members are added or reordered.
        /// </summary>
        private enum EventAction
        {
            Install = 0,
            Initialize = 1,
            SystemFields = 4,
            SubscribeApp = 5,
            UnsubscribeApp = 6,
            Click = 7,
            Session = 8,
            OrderSubmission = 9
        }

        /// <summary>
        /// RegisterDeviceInformation compares the provider's int platform type with 0 to decide
        /// whether to fetch an Android device token.
        /// </summary>
        private enum PlatformType
        {
            Android = 0
        }

        /// <summary>
        /// Source of the hardware ID, platform type, notification setting and stored token. The
        /// constructor sets it once, and every posted event reads from it.
        /// </summary>
        private IPlatformProvider _provider;

        /// <summary>
        /// Supplies the ClientID and ClientSecret pairs passed to UpdateToken when the token has
        /// expired.
        /// </summary>
        private MeltetoCredentialsBase _credentials;

        /// <summary>
        /// There is one API client per instance, so its AuthToken and ExpiresAt are shared by every
        /// event this instance posts.
        /// </summary>
        private MeltetoAPIClient _client;

        /// <summary>
        /// The lock is static, so token-expiry checks are serialized across all instances, even
        /// though each instance has its own MeltetoAPIClient.
        /// </summary>
        private static readonly object _expiredTokenCheckLock = new object();

        /// <summary>
        /// The gap, in minutes, that must pass before a new session starts. The comparison is
        /// strictly greater-than, so a gap of exactly 30 minutes does not start one.
        /// </summary>
        private const int _sessionLength = 30;

        public abstract string GetHardwareID();

        private string _merchantID = "";

        /// <summary>
        /// Attached to every posted event. It becomes null after an unsubscribe, or when system
        /// notifications are found to be off, and later events go out without a token.
        /// </summary>
        private string _deviceToken = String.Empty;

        /// <summary>
        /// MinValue makes the first CheckForNewSessionEvent always start a session, because the gap
        /// from year 1 is far over 30 minutes.
        /// </summary>
        private DateTime _lastSessionStartDateTime = DateTime.MinValue;

        /// <summary>
        /// Per-instance lock that guards reads and writes of _lastSessionStartDateTime.
        /// </summary>
        private readonly object sessionEventLock = new object();

        /// <summary>
        /// Stays true until the first OnEnterForeground has run RegisterDeviceInformation.
        /// </summary>
        private bool _isInitialization = true;

        /// <summary>
        /// Seeds _deviceToken from the provider's stored token, so events sent before any
        /// RegisterDevice call carry the last known token. provider must not be null, because it is
        /// dereferenced here.
        /// </summary>
        protected MeltetoClientBase(MeltetoCredentialsBase creds, IPlatformProvider provider)
        {
            _credentials = creds;
            _client = new MeltetoAPIClient();
            _provider = provider;
            _deviceToken = _provider.GetDeviceToken();
        }

        /// <summary>
        /// Same as the two-argument form with forceSubscribe set to false.
        /// </summary>
        public virtual void RegisterDevice(string deviceToken)
        {
            RegisterDevice(deviceToken, false);
        }

        public virtual void RegisterDevice(string deviceToken, bool forceSubscribe)
        {
            // Null, empty or whitespace tokens are ignored: nothing is stored and nothing is
            // posted.
            if (string.IsNullOrWhiteSpace(deviceToken))
            {
                return;
            }

            // Removes angle brackets and spaces, so "<ab 12 cd>" becomes "ab12cd". The provider
            // comparison and the stored token both use this bare form.
            deviceToken = deviceToken.Replace("<", "").Replace(">", "").Replace(" ", "");

            // Because of short-circuit order, IsDeviceTokenChanged is still called when
            // forceSubscribe is true.
            if (_provider.IsDeviceTokenChanged(deviceToken) || forceSubscribe)
            {
                // Stored before posting, so the SubscribeApp event itself carries the new token.
                _deviceToken = deviceToken;
                var subscribeEventDto = new AppEventSubscribeDto
                {
                    SubscribeDate = System.DateTime.Now
                };
                PostContentToApi((int)EventAction.SubscribeApp, JsonConvert.SerializeObject(subscribeEventDto));
            }
        }

        public virtual void UnsubscribeDevice()
        {
            // Cleared first, so the UnsubscribeApp event is itself sent without a device token.
            _deviceToken = null;
            var unsubscribeEventDto = new AppEventUnsubscribeDto()
            {
                UnsubscribeDate = System.DateTime.Now
            };
            PostContentToApi((int)EventAction.UnsubscribeApp, JsonConvert.SerializeObject(unsubscribeEventDto));
        }

        /// <summary>
        /// Posts, in this order, a SubscribeApp event when the provider reports a change to
        /// enabled, an Initialize event with app and OS details, an Install event on first install,
        /// and, on Android, a token subscription if needed.
        /// </summary>
        public virtual void RegisterDeviceInformation()
        {
            // With notifications off, the token is dropped, so this and later events carry none
            // until a token is registered again.
            if (!_provider.GetSystemNotificationsEnabled())
            {
                _deviceToken = null;
            }

            if (_provider.IsSubscriptionStatusChangedToEnabled())
            {
                var subscribeEventDto = new AppEventSubscribeDto
                {
                    SubscribeDate = System.DateTime.Now
                };
                PostContentToApi((int)EventAction.SubscribeApp, JsonConvert.SerializeObject(subscribeEventDto));
            }

            var eventDto = new AppEventInitializeDto()
            {
                DeviceInformation = new DeviceInformationDto()
                {
                    AppVersionNumber = _provider.GetAppVersion(),
                    OSType = _provider.GetOperatingSystem(),
                    OSVersion = _provider.GetOperatingSystemVersion()
                }
            };

            // Device details are read from the provider at call time. The Initialize event is
            // posted even when notifications are off.
            PostContentToApi((int)EventAction.Initialize, JsonConvert.SerializeObject(eventDto));

            if (_provider.IsAppInstall())
            {
                // Runs after Initialize, so the server receives Initialize before Install.
                OnAppInstall();
            }

            if (_provider.GetPlatformType() == (int)PlatformType.Android)
            {
                // Runs last, so any Android subscription follows the Initialize and Install
                // events.
                RegisterAndroidDeviceToken();
            }
        }

        public virtual void OnEnterForeground()
        {
            if (_isInitialization)
            {
                RegisterDeviceInformation();
                // Cleared only after RegisterDeviceInformation returns. If that call throws, the
                // flag stays true and the next foreground tries again.
                _isInitialization = false;
            }
            // Runs on every foreground, including the first, so an app launch also starts a
            // session.
            CheckForNewSessionEvent();
        }

        public virtual void OnEnterBackground()
        {
            
        }

        public virtual void OnAppInstall()
        {
            // Dates here and in the other events use local time from DateTime.Now.
            var eventDto = new AppEventInstallDto()
            {
                InstallDate = System.DateTime.Now
            };

            PostContentToApi((int)EventAction.Install, JsonConvert.SerializeObject(eventDto));
        }

        public virtual void OnNotificationClick(long pushsendID, string trackingTokenUID)
        {
            // Guid.Parse throws on a null or malformed trackingTokenUID before anything is posted,
            // and that exception reaches the caller.
            var eventDto = new AppEventClickDto()
            {
                ClickDate = System.DateTime.Now,
                PushSendID = pushsendID,
                TrackingTokenUID = Guid.Parse(trackingTokenUID)
            };

            PostContentToApi((int)EventAction.Click, JsonConvert.SerializeObject(eventDto));
        }

        public virtual void SetProfileFields(int segmentationAction, string email, string firstName, string lastName, long phoneNumber, string birthday, string postalCode)
        {
            // The session check comes first, so any new-session event is posted before the profile
            // update.
            CheckForNewSessionEvent();

            // A phone number of 0 is sent as null. A birthday that DateTime.TryParse cannot read,
            // such as "" or "abc", is also sent as null rather than failing.
            var eventDto = new AppEventSystemFieldsDto()
            {
                SegmentationAction = segmentationAction,
                EmailAddress = email,
                FirstName = firstName,
                LastName = lastName,
                PhoneNumber = phoneNumber == 0 ? (long?)null : phoneNumber,
                Birthday = DateTime.TryParse(birthday, out DateTime parsedBirthday) ? parsedBirthday : (DateTime?)null,
                PostalCode = postalCode
            };

            PostContentToApi((int)EventAction.SystemFields, JsonConvert.SerializeObject(eventDto));
        }

        public virtual void SetMerchantID(string merchantID)
        {
            _merchantID = merchantID;
        }

        /// <summary>
        /// The device token, hardware ID and platform type are captured when the wrapper is built,
        /// before any token refresh.
        /// </summary>
        public virtual void PostContentToApi(int eventAction, string appEventDTO)
        {
            var appEvent = new AppEventDto()
            {
                EventAction = eventAction,
                ActionInformationJson = appEventDTO,
                DeviceToken = _deviceToken,
                HardwareID = _provider.GetHardwareID(),
                PlatformType = _provider.GetPlatformType()
            };

            // A caller that waited on the lock sees the refreshed ExpiresAt and skips its own
            // refresh. ExpiresAt starts at MinValue, so the first post always fetches a token. A
            // failed refresh leaves the old time, so each later post tries again.
            lock (_expiredTokenCheckLock)
            {
                if (_client.ExpiresAt < DateTime.Now)
                {
                    _client.UpdateToken(_credentials.ClientKeys);
                }
            }

            // Posting errors are caught and dropped, so callers never see network failures and the
            // event is not re-sent.
            try
            {
                _client.PostToMobileEndpoint(JsonConvert.SerializeObject(appEvent));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// New session if DateTime.Now - lastsessionDate is greater than 30 minutes 
        /// </summary>
        public void CheckForNewSessionEvent()
        {
            // Example: with a start at 10:00, a call at 10:20 sends nothing, and a call at 10:31
            // gives 31 > 30, so the start becomes 10:31 and a Session event is posted. The start
            // moves only when a session begins, so each gap is measured from the start, not from
            // the last call.
            var newSession = false;

            //Create a lock on this code block to protect against concurrent events updating the _lastSessionDate
            lock (sessionEventLock)
            {
                newSession = DateTime.Now.Subtract(_lastSessionStartDateTime).TotalMinutes > _sessionLength;
                if (newSession)
                {
                    _lastSessionStartDateTime = DateTime.Now;
                }
            }
            // Posting happens outside the lock, so the network call does not block other session
            // checks.
            if (newSession)
            {
                SendNewSessionEvent();
            }
        }

        private void SendNewSessionEvent()
        {
            var sessionEvent = new AppEventSessionDto()
            {
                SessionDate = _lastSessionStartDateTime
            };
            PostContentToApi((int)EventAction.Session, JsonConvert.SerializeObject(sessionEvent));
        }

        public virtual void EnableOrDisableAppNotifications(bool enable)
        {
            // Subclasses that support this must override it; the base always throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Register Android Device token with API
        /// If _deviceToken is not empty, this method will do nothing. 
        /// It's most likely already registered. 
        /// It will be registered or removed as part of the other mobile sdk events.
        /// </summary>
        private void RegisterAndroidDeviceToken()
        {
            // Checks the provider's stored token, not _deviceToken. A token is fetched only when
            // none is stored and notifications are on.
            if (!string.IsNullOrWhiteSpace(_provider.GetDeviceToken()) || !_provider.GetSystemNotificationsEnabled())
            {
                return;
            }

            // Assigned before the blank check, so a blank result still replaces _deviceToken.
            _deviceToken = _provider.GetDeviceTokenFromProvider();

            if (String.IsNullOrWhiteSpace(_deviceToken))
            {
                return;
            }

            // Called with the new token before the post; its result is ignored.
            _provider.IsDeviceTokenChanged(_deviceToken);

            var subscribeEventDto = new AppEventSubscribeDto()
            {
                SubscribeDate = System.DateTime.Now
            };

            PostContentToApi((int)EventAction.SubscribeApp, JsonConvert.SerializeObject(subscribeEventDto));
        }

        /// <summary>
        /// o must implement IOrder, or the cast throws. Amounts of 0 are sent as null, so a
        /// TaxTotal of 0.0 becomes null and 4.5 stays 4.5. Casting double to decimal throws
        /// OverflowException for NaN or very large values. Convert.ToByte throws for Status or
        /// DiscountType values outside 0 to 255.
        /// </summary>
        public virtual void OnOrderSubmission(object o)
        {
            OrderTrackingInterfaces.IOrder order = (OrderTrackingInterfaces.IOrder)o;

            // An empty DTO, not null, when the order has no shipping address, so the payload
            // always contains both addresses.
            AddressDto shippingAddress = new AddressDto();
            if (order.ShippingAddress != null)
            {
                // ShippingAddress is typed as object and must implement IAddress, or this cast
                // throws.
                OrderTrackingInterfaces.IAddress shippingInputAddress = (OrderTrackingInterfaces.IAddress)order.ShippingAddress;
                // Map Interface values to Dto.
                shippingAddress.FirstName = shippingInputAddress.FirstName;
                shippingAddress.LastName = shippingInputAddress.LastName;
                shippingAddress.Address1 = shippingInputAddress.Address1;
                shippingAddress.Address2 = shippingInputAddress.Address2;
                shippingAddress.Address3 = shippingInputAddress.Address3;
                shippingAddress.City = shippingInputAddress.City;
                shippingAddress.State = shippingInputAddress.State;
                shippingAddress.ZipCode = shippingInputAddress.ZipCode;
                shippingAddress.Country = shippingInputAddress.Country;
                shippingAddress.Phone = shippingInputAddress.Phone;
            }
            
            AddressDto billingAddress = new AddressDto();
            if (order.BillingAddress != null)
            {
                // The same rule holds for BillingAddress: an object that is not IAddress makes the
                // cast throw.
                OrderTrackingInterfaces.IAddress billingInputAddress = (OrderTrackingInterfaces.IAddress)order.BillingAddress;
                // Map Interface values to Dto.
                billingAddress.FirstName = billingInputAddress.FirstName;
                billingAddress.LastName = billingInputAddress.LastName;
                billingAddress.Address1 = billingInputAddress.Address1;
                billingAddress.Address2 = billingInputAddress.Address2;
                billingAddress.Address3 = billingInputAddress.Address3;
                billingAddress.City = billingInputAddress.City;
                billingAddress.State = billingInputAddress.State;
                billingAddress.ZipCode = billingInputAddress.ZipCode;
                billingAddress.Country = billingInputAddress.Country;
                billingAddress.Phone = billingInputAddress.Phone;
            }

            // Map Order Values to Dto
            var orderSubmissionDto = new AppOrderSubmissionDto()
            {
                OrderNumber = order.OrderNumber,
                Email = order.Email,
                CustomerNumber = order.CustomerNumber,
                HandlingTotal = order.HandlingTotal == 0 ? (decimal?)null : (decimal)order.HandlingTotal,
                DiscountDescription = order.DiscountDescription,
                DiscountTotal = order.DiscountTotal == 0 ? (decimal?)null : (decimal)order.DiscountTotal,
                DiscountType = Convert.ToByte(order.DiscountType),
                TaxTotal = order.TaxTotal == 0 ? (decimal?)null : (decimal)order.TaxTotal,
                OrderTotal = order.OrderTotal == 0 ? (decimal?)null : (decimal)order.OrderTotal,
                CouponCode = order.CouponCode,
                Status = Convert.ToByte(order.Status),
                ShippingAddress = shippingAddress,
                ShippingMethod = order.ShippingMethod,
                ShippingTotal = order.ShippingTotal == 0 ? (decimal?)null : (decimal)order.ShippingTotal,
                TrackingNumber = order.TrackingNumber,
                BillingAddress = billingAddress,
                ItemTotal = order.ItemTotal == 0 ? (decimal?)null : (decimal)order.ItemTotal,
                StoreNumber = order.StoreNumber,
                AssociateID = order.AssociateID,
                Meta1 = order.Meta1,
                Meta2 = order.Meta2,
                Meta3 = order.Meta3,
                Meta4 = order.Meta4,
                Meta5 = order.Meta5,
                TrackingTokenUID = order.TrackingTokenUID,
                DateEntered = order.DateEntered,
                Items = new List<OrderItemDto>()
            };

            // Map ShipDate value, discarding values that are not valid dates
            try
            {
                // Null or empty text gives null. Otherwise Convert.ToDateTime parses with the
                // current culture, and unreadable text throws FormatException, which is turned
                // into null below.
                orderSubmissionDto.ShipDate = (string.IsNullOrEmpty(order.ShipDate)) ? (DateTime?)null : Convert.ToDateTime(order.ShipDate);

            }
            catch (FormatException)
            {
                // if not a valid input, invalidate value.
                orderSubmissionDto.ShipDate = null;
            }

            // Map OrderItems if they exist.
            if (order.Items != null)
            {
                // A null Items list leaves the DTO's Items as an empty list, not null.
                foreach (OrderTrackingInterfaces.IItem inputOrderItem in order.Items)
                {
                    // Item amounts use the same rule as the order: a 0 becomes null. Quantity is
                    // copied as it is, including 0.
                    var orderItem = new OrderItemDto()
                    {
                        OrderNumber = inputOrderItem.OrderNumber,
                        Sku = inputOrderItem.Sku,
                        Price = inputOrderItem.Price == 0 ? (decimal?)null : (decimal)inputOrderItem.Price,
                        DiscountedPrice = inputOrderItem.DiscountedPrice == 0 ? (decimal?)null : (decimal)inputOrderItem.DiscountedPrice,
                        DiscountType = Convert.ToByte(inputOrderItem.DiscountType),
                        DiscountDescription = inputOrderItem.DiscountDescription,
                        Quantity = inputOrderItem.Quantity,
                        ItemTotal = inputOrderItem.ItemTotal == 0 ? (decimal?)null : (decimal)inputOrderItem.ItemTotal,
                        Status = Convert.ToByte(inputOrderItem.Status),
                        ShippingMethod = inputOrderItem.ShippingMethod,
                        TrackingNumber = inputOrderItem.TrackingNumber,
                        Meta1 = inputOrderItem.Meta1,
                        Meta2 = inputOrderItem.Meta2,
                        Meta3 = inputOrderItem.Meta3,
                        Meta4 = inputOrderItem.Meta4,
                        Meta5 = inputOrderItem.Meta5
                    };

                    // Map ShipDate value, discarding values that are not valid dates
                    try
                    {
                        // Same date handling as the order-level ShipDate.
                        orderItem.ShipDate = (string.IsNullOrEmpty(inputOrderItem.ShipDate)) ? (DateTime?)null : Convert.ToDateTime(inputOrderItem.ShipDate);
                    }
                    catch (FormatException)
                    {
                        // if not a valid input, invalidate value.
                        orderItem.ShipDate = null;
                    }

                    orderSubmissionDto.Items.Add(orderItem);
                }
            }

            // Posted without a session check, unlike SetProfileFields.
            PostContentToApi((int)EventAction.OrderSubmission, JsonConvert.SerializeObject(orderSubmissionDto));
        }
    }
}
