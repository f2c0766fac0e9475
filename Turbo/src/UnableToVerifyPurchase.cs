/*
 * Memberless exception that GooglePlayVerifyPurchase throws and PurchaseProduct catches to show
 * its unable-to-verify modal.
 */
using System;

namespace Turbo
{
    public class UnableToVerifyPurchase : Exception
    {
    }
}
