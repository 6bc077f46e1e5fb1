/*
 * Sets up the payment gateway popup from a URL. ControllerPopupPaymentGatway is the named
 * implementing type.
 */
using CmnTools.Suice;
using TeenPatti.Payment;
using UnityEngine;

namespace BranoVex.Purchase
{
  [ImplementedBy( typeof( ControllerPopupPaymentGatway ))]
  public interface IControllerPopupPaymentGateway
  {
    void SetupPaymentGateway( string url );
  }
}
