/*
 * Named service with an optional inventory id; it holds fields only.
 */
namespace DuoStationRepo.Models;

public class Service
{
    public Guid ServiceId { get; set; }
    public Guid? ServiceInventoryId { get; set; }
    public string? ServiceName { get; set; }
}
