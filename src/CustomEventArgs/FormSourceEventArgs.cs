using System;
using Monetization.Wizards;

namespace Monetization.CustomEventArgs
{
    /// <summary>
    /// Form status change event args.
    /// </summary>
    public class FormSourceEventArgs : EventArgs
    {
        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="source"> RemoveBrandingPackPurchaseFormSource. </param>
        public FormSourceEventArgs(RemoveBrandingPackPurchaseFormSource source)
        {
            this.FormSource = source;
        }

        /// <summary>
        /// Property that returns form status.
        /// </summary>
        public RemoveBrandingPackPurchaseFormSource FormSource { get; }
    }
}
