/*
 * Wraps the in-app billing plugin to buy, verify and consume in-app products. Each public method
 * connects the shared CrossInAppBilling.Current instance, works inside try and disconnects in
 * finally, so callers get a bool instead of exceptions. Buy and CheckPurchased acknowledge an
 * unacknowledged purchased item before reporting success. BuyConsume first consumes every existing
 * purchase through ConsumeAllPurchasesAsync, then buys and consumes one. ConsumeAllPurchasesAsync
 * depends on the connection its caller has already opened.
 */
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Plugin.InAppBilling;

namespace MemoryCard
{
    public static class BuyFunction
    {
        /// <summary>
        /// Store product ids; BuyConsume always purchases buyCoffeeId, whatever id it is given.
        /// </summary>
        public const string buyFunctionAddPhotoId = "com.dalrilor.memorycard.inapp.function.addphoto";
        public const string buyCoffeeId = "com.dalrilor.memorycard.inapp.give.thanks.coffee";

        public static async Task<bool> Buy(string productId)
        {
            var billing = CrossInAppBilling.Current;
            try
            {
                await CrossInAppBilling.Current.ConnectAsync().ConfigureAwait(true);
                var purchase = new InAppBillingPurchase();
                purchase = await billing.PurchaseAsync(
                        productId,
                        ItemType.InAppPurchase
                    ).ConfigureAwait(true);
                // Only the Purchased state counts as success; a null result or any other state
                // returns false.
                if (purchase != null && purchase.State == Plugin.InAppBilling.PurchaseState.Purchased)
                {
                    // An already acknowledged purchase skips this call, so acknowledgement is sent
                    // at most once here.
                    if (!purchase.IsAcknowledged)
                    {
                        await billing.AcknowledgePurchaseAsync(purchase.PurchaseToken);
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (InAppBillingPurchaseException e)
            {
                // Store errors are shown to the user as a toast and reported to the caller as
                // false.
                UserDialogs.Instance.Toast(e.Message);
                return false;
            }
            catch (System.Exception e)
            {
                UserDialogs.Instance.Toast(e.Message);
                return false;
            }
            finally
            {
                // Runs on every path, including returns and caught exceptions, so the connection
                // opened above is always closed.
                await billing.DisconnectAsync();
            }
        }

        // Проверка покупок
        public static async Task<bool> CheckPurchased(string productId)
        {
            var billing = CrossInAppBilling.Current;
            try
            {
                // Попробуем подключиться
                var connected = await CrossInAppBilling.Current.ConnectAsync().ConfigureAwait(true);
                // Unlike Buy, this method checks the ConnectAsync result and returns false without
                // a toast when it fails.
                if (!connected)
                {
                    return false;
                }

                // Получение покупок
                var purchases = await billing.GetPurchasesAsync(ItemType.InAppPurchase).ConfigureAwait(true);

                // The purchase must match both the id and the Purchased state; if the store
                // returns a null list, the ?. operator yields null, which reads as not owned.
                var purchase = purchases?.FirstOrDefault(p => p.ProductId == productId
                    && p.State == Plugin.InAppBilling.PurchaseState.Purchased);
                if (purchase == null)
                {
                    return false;
                }

                if (!purchase.IsAcknowledged)
                {
                    await billing.AcknowledgePurchaseAsync(purchase.PurchaseToken);
                }
                return true;
            }
            // Обработка ошибок
            catch (InAppBillingPurchaseException e)
            {
                UserDialogs.Instance.Toast(e.Message);
            }
            catch (System.Exception e)
            {
                UserDialogs.Instance.Toast(e.Message);
            }
            finally
            {
                await billing.DisconnectAsync();
            }
            // Reached only after an exception is caught, because every path through try returns
            // first.
            return false;
        }


        // 1. Покупка в расходный товар
        public static async Task<bool> BuyConsume(string productId)
        {
            var billing = CrossInAppBilling.Current;
            // The result of consuming under productId, not the purchase alone, decides whether
            // true is returned.
            try
            {
                // Подключение к сервису
                await CrossInAppBilling.Current.ConnectAsync().ConfigureAwait(true);

                // Очистка совершенных покупок
                await ConsumeAllPurchasesAsync();

                //Покупка
                var purchase = await billing.PurchaseAsync(
                        buyCoffeeId,
                        ItemType.InAppPurchase
                    ).ConfigureAwait(true);
                //Проверка
                if (purchase != null && purchase.State == Plugin.InAppBilling.PurchaseState.Purchased)
                {
                    //Потребляем
                    if (await CrossInAppBilling.Current.ConsumePurchaseAsync(productId, purchase.PurchaseToken))
                        return true;
                    else
                        return false;
                }
                else
                {
                    return false;
                }
            }
            // Обработка ошибок
            catch (InAppBillingPurchaseException)
            {
                // Unlike Buy and CheckPurchased, errors here return false without showing any
                // toast.
                return false;
            }
            catch (System.Exception)
            {
                return false;
            }
            finally
            {
                await billing.DisconnectAsync();
            }
        }

        // Очистка всех PURCHASED покупок
        private static async Task ConsumeAllPurchasesAsync()
        {
            // Opens no connection of its own and uses the one BuyConsume has opened.
            var purchases = await CrossInAppBilling.Current.GetPurchasesAsync(ItemType.InAppPurchase);

            // Consumes every returned in-app purchase regardless of product id, and the result of
            // each consume call is ignored.
            foreach (var purchase in purchases)
            {
                // Потребляем
                await CrossInAppBilling.Current.ConsumePurchaseAsync(purchase.ProductId, purchase.PurchaseToken);
            }
        }
    }
}
