namespace DuoStationRepo.Models;

/// <summary>
/// An organisation keyed by CustomerId, whose CustomerName the case and user lists show.
/// </summary>
public class Customer
{
    public Guid CustomerId { get; set; }
    public Guid? CustomerParentId { get; set; }
    public string? CustomerName { get; set; }
    public int? CustomerType { get; set; }
}
