namespace DuoStationRepo.Models;

/// <summary>
/// Top category level; Case.CaseCategory1 holds one of these Codes.
/// </summary>
public class CategoriesLevel1
{
    public int Id { get; set; }
    public byte? Code { get; set; }
    public string? Name { get; set; }
}
