/*
 * An info article row. The search matches InfoTitle and InfoText, uses InfoType as the result Type
 * with null mapped to 0, and orders by InfoTime, newest first.
 */
namespace DuoStationRepo.Models;

public class Info
{
    public int InfoId { get; set; }
    public Guid InfoUniqueId { get; set; }
    public byte? InfoType { get; set; }
    public string? InfoTitle { get; set; }
    public string? InfoText { get; set; }
    public string? InfoSolution { get; set; }
    public DateTime? InfoTime { get; set; }
    public DateTime? InfoExpires { get; set; }
    public string? InfoLangId { get; set; }
    public byte? InfoCategory1 { get; set; }
    public byte? InfoCategory2 { get; set; }
    public byte? InfoCategory3 { get; set; }
    public byte? InfoVisibility { get; set; }
    public double? InfoRatingValue { get; set; }
    public int? InfoRatingCount { get; set; }
}
