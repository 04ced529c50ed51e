-- ITC_TRF_WEB_UTILS: the rates as they are exported (Export rates).
CREATE SCHEMA IF NOT EXISTS itc_trf_web_utils;

-- The rates of a gateway group in one direction ('0' client, '1' supplier) in force on
-- pdate_from, or with pdate_to those in force at some time from pdate_from to pdate_to; with a
-- country mask only the codes of the countries it matches (LIKE). Each comes with the
-- description of its reference code and its billing increment as free time/minimum
-- time/period. The other arguments (the list to add to, origination, periodical, reserved
-- codes, change analysis, fudge factor) change nothing here.
CREATE OR REPLACE FUNCTION itc_trf_web_utils.get_rates(pid_to_add numeric, pgwgr_id numeric, pdirection varchar,
    porigination varchar, pcountry_mask varchar, pdate_from timestamp, pdate_to timestamp, pperiodical numeric,
    pinclude_reserved numeric, panalize_changes numeric, pfudge_factor numeric)
RETURNS TABLE (dial_code numeric, description varchar, cscd varchar, currency_code varchar,
    billing_increment varchar, connection_fee numeric, price1 numeric, price2 numeric, price3 numeric,
    price4 numeric, price5 numeric, timeframes varchar, start_date timestamp, end_date timestamp, notes varchar)
LANGUAGE sql STABLE AS $$
    SELECT r.dial_code, nullif(concat_ws(', ', c.cod_country, c.cod_region, c.cod_type), '')::varchar, r.cscd,
           r.currency_code, (ro.freetime || '/' || ro.mintime || '/' || ro.rperiod)::varchar, r.connection_fee,
           r.price1, r.price2, r.price3, r.price4, r.price5, tf.timeframes, r.start_date, r.end_date, r.notes
    FROM selnetec.rates r
    LEFT JOIN selnetec.roundings ro ON ro.rounding_id = r.billing_increment
    LEFT JOIN selnetec.rates_timeframes tf ON tf.timeframes_id = r.timeframes_id
    LEFT JOIN LATERAL (SELECT c.* FROM selnetec.codes c
                       WHERE r.dial_code::text LIKE c.cod_code::text || '%'
                       ORDER BY length(c.cod_code::text) DESC LIMIT 1) c ON true
    WHERE r.gwgr_id = pgwgr_id AND r.direction = pdirection::numeric
      AND r.start_date <= coalesce(pdate_to, pdate_from) AND (r.end_date IS NULL OR r.end_date > pdate_from)
      AND (coalesce(pcountry_mask, '') = '' OR c.cod_country LIKE pcountry_mask)
    ORDER BY r.dial_code, r.start_date
$$;
