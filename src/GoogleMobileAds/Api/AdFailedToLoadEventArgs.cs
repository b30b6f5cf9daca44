/*
 * Event data that carries a single settable text message to event handlers.
 */
#region Using Statements
using System;
using UnityEngine;
#endregion

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs: EventArgs
    {
        #region Properties
        /// <summary>
        /// Stays null unless whoever raises the event assigns it.
        /// </summary>
        public string Message { get; set; }
        #endregion
    }
}
