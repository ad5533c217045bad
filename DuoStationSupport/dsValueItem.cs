/*
 * Two public int fields, Value and Order, both defaulting to 0.
 */
using System.Xml.Serialization;
using DuoStationRepo;

public class dsValueItem
{
    public int Value;
    public int Order;
}
