/*
 * Holds one job member record: a Guid key, domain and name strings, and nullable status byte,
 * date, job Guid, error number and status text.
 */
namespace DuoStationRepo.Models;

public class JobMember
{
    public Guid JobMemberId { get; set; }
    public string JobMemberDomain { get; set; }
    public string JobMemberName { get; set; }
    public byte? JobMemberStatus { get; set; }
    public DateTime? JobMemberDate { get; set; }
    public Guid? JobMemberJobId { get; set; }
    public int? JobMemberErrorId { get; set; }
    public string JobMemberStatusText { get; set; }
}
