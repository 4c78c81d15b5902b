/*
 * Event arguments carrying a pack sale message type and its parameter array, both fixed at
 * construction.
 */
namespace Monetization.Services
{
    using System;

    public class PackSaleMessageArgs : EventArgs
    {
        public PackSaleMessage MessageType { get; }

        public object[] Parameters { get; }

        public PackSaleMessageArgs(PackSaleMessage messageType, object[] parameters)
        {
            this.MessageType = messageType;
            this.Parameters = parameters;
        }
    }
}
