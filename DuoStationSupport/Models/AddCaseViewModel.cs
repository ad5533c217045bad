using System;
using Microsoft.AspNetCore.Http;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;

namespace DuoStationSupport.Models
{
    /// <summary>
    /// ViewModel для добавления задачи по параметрам
    /// </summary>
    public class AddCaseViewModel : BaseViewModel
    {
        // ID кейса, если не задан равен 0
        public int CaseId { get; set; }
        /// <summary>
        /// Тип обращения
        /// </summary>
        public byte? Type { get; set; }
        /// <summary>
        /// Автоматически генерируется системой при создании кейса и выводится в таком формате TYYMMDDHHMM
        /// T – создателя обращения YY – последнии 2 цифры года
        /// MM –двухзначный номер месяца DD –день месяца HH –час:минута
        /// TXXXXXXXXX
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Сообщает о проблеме, указан при создании обращения.
        /// </summary>
        public string ReportedBy { get; set; }
        /// <summary>
        /// Обращение назначено для, указан при создании обращения.
        /// </summary>
        public string AssignedTo { get; set; }
        /// <summary>
        /// Создал обращение, указан.
        /// </summary>
        public string CreatedUser { get; set; }
        /// <summary>
        /// Описание обращения в свободной форме.
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Организация, указан.
        /// </summary>
        public Guid Organisation { get; set; }
        /// <summary>
        /// Группа обращения, указан.
        /// </summary>
        public int? CaseGroup { get; set; }
        /// <summary>
        /// Оповестить по Email, указан.
        /// </summary>
        public bool MailNotice { get; set; }
        /// <summary>
        /// 1 – Низкий
        /// 2 – Средний
        /// 3 – Высокий
        /// 4 – Критическое
        /// </summary>
        public short? Priority { get; set; }
        /// <summary>
        /// Сервис, указан.
        /// </summary>
        public Guid Service { get; set; }
        /// <summary>
        /// Телефонный номер, с которого поступил вызов.
        /// </summary>
        public string PhoneNumber { get; set; }
        /// <summary>
        /// Имя устройства, указан.
        /// </summary>
        public Guid DeviceName { get; set; }
        /// <summary>
        /// Категория первого уровня, указан.
        /// </summary>
        public byte? CategoryLevel1 { get; set; }
        /// <summary>
        /// Категория второго уровня, указан.
        /// </summary>
        public byte? CategoryLevel2 { get; set; }
        /// <summary>
        /// Категория третьего уровня, указан.
        /// </summary>
        public byte? CategoryLevel3 { get; set; }
        /// <summary>
        /// Список видимостей полей
        /// </summary>
        public List<Boolean> VisibilityList { get; set; }
        /// <summary>
        /// Путь файла вложения
        /// </summary>
        public string DocumentFileName { get; set; }
        /// <summary>
        /// Тип вложения
        /// </summary>
        public string DocumentType { get; set; }
    }
}
