/*
 * Orders transactions by timestamp, earliest first; equal timestamps fall back to update date, so
 * the earlier-updated one sorts first.
 */
using System;
using System.Collections.Generic;
using GF.Common.Objects;

namespace BRIRETO.BLL {
  public class TransactionComparer : IComparer<Transaction> {
    public int Compare(Transaction x, Transaction y) {
      if (x.TransactionTimeStamp.Equals(y.TransactionTimeStamp))
        return x.UpdateDate.CompareTo(y.UpdateDate);
      else
        return x.TransactionTimeStamp.CompareTo(y.TransactionTimeStamp);
    }
  }
}
