/*
 * Holds one record as a mutable struct: an index, four float measures, a PokerStats.StatSummary,
 * three flags and a description. Assigning or passing it copies every field.
 */
using System;
using DevComponents.DotNetBar;
using DalvoZo.NamespaceEV;
using DalvoZo.WorkwithPostflop;
using DalvoZo.NamespaceAnalyzeHand;
using System.Windows.Forms;
using AI_Player;
using DalvoZo.WorkWithPreflop;

namespace Hands
{
    struct HandRecord
    {
        public int Index;
        public float Duration;
        public float Amount;
        public float Ratio;
        public float Score;
        public PokerStats.StatSummary Stats;
        public bool IsActive;
        public bool IsVisible;
        public bool IsLocked;
        /// <summary>
        /// In a default-initialized record this is null, not empty, so check it before using it as
        /// text.
        /// </summary>
        public string Description;
    }
}
