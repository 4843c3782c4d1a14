// The namespaces HandRecord.cs names that hold nothing here, and the type of its Stats field (no member used).
namespace DalvoZo.NamespaceEV { }
namespace DalvoZo.WorkwithPostflop { }
namespace DalvoZo.NamespaceAnalyzeHand { }
namespace DalvoZo.WorkWithPreflop { }
namespace AI_Player { }
namespace PokerStats
{
    class StatSummary
    {
    }
}
