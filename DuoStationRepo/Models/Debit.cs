/*
 * A debit row keyed by its DebitId Guid, which DebitDataAccessLayer reads.
 */
namespace DuoStationRepo.Models;

public class Debit
{
    public Guid DebitId { get; set; }
    public string? DebitName { get; set; }
    public double? DebitAmount { get; set; }
    public byte? DebitType { get; set; }
}
