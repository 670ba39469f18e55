// Stand-in for the exchange's market feed: reads the open orders from stubs/orders.txt
// (segment code, token, B or S, price, quantity a line) and answers a scrip's five best price levels a side.
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Web;

public class MarketFeed
{
    public static DataTable GetBestFive(string strSegment, string strToken)
    {
        DataTable objDepth = new DataTable();
        foreach (string strColumn in "Bid Orders,Bid Qty,Bid Price,Ask Price,Ask Qty,Ask Orders".Split(','))
        {
            objDepth.Columns.Add(strColumn);
        }
        string[] arrOrders = File.ReadAllLines(Path.Combine(HttpRuntime.AppDomainAppPath, "stubs/orders.txt"));
        AddLevels(objDepth, arrOrders, strSegment, strToken, "B", 0, 1);
        AddLevels(objDepth, arrOrders, strSegment, strToken, "S", 5, -1);
        return objDepth;
    }

    // Sums one side's orders at each price into a level and writes the five best, from intColumn on
    // (orders, quantity, price, a column apart by intStep): bids highest price first, asks lowest first.
    private static void AddLevels(DataTable objDepth, string[] arrOrders, string strSegment, string strToken, string strSide, int intColumn, int intStep)
    {
        SortedDictionary<decimal, int[]> objLevels = new SortedDictionary<decimal, int[]>();
        foreach (string strLine in arrOrders)
        {
            string[] arrOrder = strLine.Split(' ');
            if (arrOrder[0] == strSegment && arrOrder[1] == strToken && arrOrder[2] == strSide)
            {
                decimal decPrice = decimal.Parse(arrOrder[3], CultureInfo.InvariantCulture);
                if (!objLevels.ContainsKey(decPrice))
                {
                    objLevels[decPrice] = new int[2];
                }
                objLevels[decPrice][0]++;
                objLevels[decPrice][1] += int.Parse(arrOrder[4]);
            }
        }
        List<decimal> lstPrices = new List<decimal>(objLevels.Keys);
        if (strSide == "B")
        {
            lstPrices.Reverse();
        }
        for (int i = 0; i < lstPrices.Count && i < 5; i++)
        {
            DataRow objRow = i < objDepth.Rows.Count ? objDepth.Rows[i] : objDepth.Rows.Add();
            objRow[intColumn] = objLevels[lstPrices[i]][0];
            objRow[intColumn + intStep] = objLevels[lstPrices[i]][1];
            objRow[intColumn + 2 * intStep] = lstPrices[i].ToString(CultureInfo.InvariantCulture);
        }
    }
}
