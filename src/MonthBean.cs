using System.Collections.Generic;

/// <summary>
/// The daily-challenge days of one month that have a record.
/// </summary>
[System.Serializable]
public class MonthBean
{
    public List<DayBean> Days = new List<DayBean>();
}
