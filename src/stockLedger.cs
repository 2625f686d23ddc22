/// <summary>
/// Summary description for stockLedger
/// </summary>
public class stockLedger
{
    /// <summary>
    /// Date and shift are kept as text. Each amount except PurchasePrice and Profit has a matching
    /// Qty field, and all numbers start at 0 because the constructor sets nothing.
    /// </summary>
    public string TxnDate { get; set; }
    public string Shift { get; set; }
    public double Opening { get; set; }
    public double OpeningQty { get; set; }
    public double Purchase { get; set; }
    public double PurchaseQty { get; set; }
    public double PurchasePrice { get; set; }
    public double Sale { get; set; }
    public double SaleQty { get; set; }
    public double Closing { get; set; }
    public double ClosingQty { get; set; }
    public double Profit { get; set; }

    public stockLedger()
    {
    }
}
