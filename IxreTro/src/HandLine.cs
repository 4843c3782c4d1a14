/*
 * Bundles a player name, action text, decimal amount and cards text into one mutable value-type
 * record.
 */
using System;
using System.Data.SQLite;

namespace IxreTro
{
    public struct HandLine 
    {
        public string PlayerName;
        public string Action;
        public decimal Amount;
        public string Cards;
        /// <summary>
        /// Copies each argument unchanged into its field, storing nulls as given.
        /// </summary>
        public HandLine(string playername, string action, decimal amount, string cards)
        {
            this.PlayerName = playername;
            this.Action = action;
            this.Amount = amount;
            this.Cards = cards;
        }
}
}
