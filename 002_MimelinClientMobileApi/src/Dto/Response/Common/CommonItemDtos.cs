/*
 * Reference-data shapes for the app's lookup lists. CommonItemsResponseDto bundles one list per
 * category: nationalities, genders, countries, occupations, citizenships and document types.
 * Element types that declare members carry an integer Id and a display Name. Three element types
 * declare no members at all.
 */
using System.Collections.Generic;

namespace Mimelin.Client.Mobile.Api.Dto.Response.Common
{
    public class CitizenshipResponseDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Holds an Id, Name and Code; neither CommonItemsResponseDto nor MergedCountryDTO refers to
    /// it.
    /// </summary>
    public class CommonItemDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
    }

    /// <summary>
    /// No list has an initializer, so any list whose key is absent from the JSON stays null after
    /// deserialization.
    /// </summary>
    public class CommonItemsResponseDto
    {
        public IEnumerable<NationalityResponseDto> Nationalities { get; set; }
        public IEnumerable<GenderResponseDto> Genders { get; set; }
        public IEnumerable<CountryResponseDto> Countries { get; set; }
        public IEnumerable<OccupationResponseDto> Occupations { get; set; }
        public IEnumerable<CitizenshipResponseDto> Citizenships { get; set; }
        public IEnumerable<DocumentTypeResponseDto> DocumentTypes { get; set; }
    }

    /// <summary>
    /// Reference entries that nothing reads beyond their place in CommonItemsResponseDto.
    /// </summary>
    public class CountryResponseDto
    {
    }

    public class DocumentTypeResponseDto
    {
    }

    public class GenderResponseDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Same three members as CommonItemDto, declared as a separate type.
    /// </summary>
    public class MergedCountryDTO
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
    }

    public class NationalityResponseDto
    {
    }

    public class OccupationResponseDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
