using System.ComponentModel;
using Bramelor.Application;

namespace Bramelor.Interconnect.App {
	/// <summary>
	/// The numeric values 0, 1 and 2 are explicit, so they must stay unchanged if they are stored
	/// or compared as numbers.
	/// </summary>
	public enum ChargingType {
    /// <summary>
    /// Прямой тариф – заказчик платит поставщику за звонок без задействования прокладки или прокладок.
    /// </summary>
		Direct = 0, //прямой тариф – заказчик платит поставщику за звонок без задействования прокладки или прокладок.

    /// <summary>
    /// Обратный тариф – заказчик не платит за звонок, так как только сам поставщик оказывает услугу. Прокладки в цепи между поставщиком и заказчиком нет.   
    /// </summary>
    Reverse = 1,  //обратный тариф – заказчик не платит за звонок, так как только сам поставщик оказывает услугу. Прокладки в цепи между поставщиком и заказчиком нет.   

    /// <summary>
    /// Тариф с участием прокладки – заказчик не платит поставщику напрямую, так как звонок идет через одну или больше стран с участием прокладок. Заказчик не оплачивает стоимость входления последней прокладки на территорию поставщика, а если цепь более длинная, то и стоимость вхождения остальных прокладок. Если цепь прокладок от поставщика к заказчику длиннее двух звеньев, то заказчику выставляется сумма поставщика минус стоимость вхождения на территорию последней прокладки минус стоимость вхождения на территорию остальных прокладок в цепи звонка. Если в цепи всего одна прокладка, то заказчику выставляется сумма поставщика минус стоимость вхождения на территорию этой прокладки.
    /// </summary>
		SharedCost = 2
	}

	/// <summary>
	/// Values are 0 and 2 with no 1, so code that maps this enum to indexes or loops over
	/// 0..Count-1 would be wrong.
	/// </summary>
	public enum MergeMode {
		/// <summary>
		/// The Description text is the caption shown to the user; changing it changes the UI
		/// wording, not the value.
		/// </summary>
		[Description("By code")]
		ByCode = 0,
		[Description("By country")]
		ByCountry = 2
	}
}
