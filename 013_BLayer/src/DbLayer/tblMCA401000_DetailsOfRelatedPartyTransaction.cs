/*
 * Maps one related party for a client, a financial year and nIsConsolidate, holding the party's
 * identity details, the nature of the relationship and three decimal amounts. Several properties
 * have longer names than their columns. Column(Name = ...) ties each of these to its shorter
 * column, so queries use the property name while SQL uses the column name.
 */
using System;
using System.Data.Linq.Mapping;

namespace DbLayer
{
    /// <summary>A related party and its outstanding balances, per client and year (form 401000).</summary>
    [Table(Name = "dbo.tblMCA401000_DetailsOfRelatedPartyTransactions")]
    public partial class tblMCA401000_DetailsOfRelatedPartyTransaction
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int nId { get; set; }

        [Column]
        public Guid uCompID { get; set; }

        [Column]
        public int nClientId { get; set; }

        [Column]
        public string sFinYear { get; set; }

        [Column]
        public int nIsConsolidate { get; set; }

        [Column]
        public int uInsertBy { get; set; }

        [Column]
        public DateTime dInsertDate { get; set; }

        [Column]
        public string NameOfRelatedParty { get; set; }

        [Column]
        public string CINOfRelatedParty { get; set; }

        [Column]
        public string CountryOfIncorporationOrResidenceOfRelatedParty { get; set; }

        [Column]
        public string PermanentAccountNumberOfRelatedParty { get; set; }

        [Column]
        public string DescriptionOfNatureOfRelatedPartyRelationship { get; set; }

        /// <summary>
        /// The three decimal amounts are non-nullable, so a new row with them left unset stores 0
        /// rather than NULL.
        /// </summary>
        [Column]
        public decimal OutstandingBalancesForRelatedPartyTransaction { get; set; }

        /// <summary>
        /// The property can be renamed freely, but Name must keep matching the database column, or
        /// reads and writes against it fail.
        /// </summary>
        [Column(Name = "ProvisionsForDoubtfulDebtsOfRelatedPartyTransaction")]
        public decimal ProvisionsForDoubtfulDebtsRelatedToOutstandingBalancesOfRelatedPartyTransaction { get; set; }

        [Column(Name = "ExpenseForBadAndDoubtfulDebtsForRelatedPartyTransaction")]
        public decimal ExpenseRecognisedDuringPeriodForBadAndDoubtfulDebtsForRelatedPartyTransaction { get; set; }

        [Column(Name = "IdentificationNumberOfForeignRelatedParty")]
        public string IdentificationNumberOfForeignRelatedPartyInCountryOfIncorporationOrResidence { get; set; }

        [Column]
        public string NatureOfIssuingAuthorityInCountryOfIncorporationOrResidence { get; set; }

        [Column(Name = "ExplanationOfTermsOfOutstandingBalancesForRelatedParty")]
        public string ExplanationOfTermsAndConditionsOfOutstandingBalancesForRelatedPartyTransaction { get; set; }

        [Column(Name = "ExplanationOfGuaranteesOfOutstandingBalancesForRelatedParty")]
        public string ExplanationOfDetailsOfGuaranteesGivenOrReceivedOfOutstandingBalancesForRelatedPartyTransaction { get; set; }
    }
}
