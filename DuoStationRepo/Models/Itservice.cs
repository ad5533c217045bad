/*
 * Plain data holder for an IT service: id, name and description.
 */
namespace DuoStationRepo.Models;

public class Itservice
{
    public Guid ItserviceId { get; set; }
    public string? ItserviceName { get; set; }
    public string? ItserviceDescription { get; set; }
}
