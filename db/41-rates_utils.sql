-- RATES_UTILS: the rates of gateway groups as the rate editor shows them.
CREATE SCHEMA IF NOT EXISTS rates_utils;

-- The rates of the gateway groups in one direction, as on the date p_dcheck: the rates in force
-- or to come, and with p_show_history = 1 the closed ones too; with p_dial_code_list {-1} every
-- code, else the codes listed; with p_changed_only = 1 only the codes this transaction changed
-- (rates_rev_session_log). One row more than p_rownum_limit comes back when there are more, so
-- the caller can tell the limit was reached.
-- checked: the row the rate list shows for its code (the rate in force, else the next to come,
-- else the last one); filter_flags: bits at the positions of RowFilteringFlags -
-- 1 made by a change, 2 in force, 3 to come, 4 made by a change that brought a new code,
-- 5 closed (has an end date), 6 corrected in place, 7 backdated (starts before the day it was
-- entered), 8 no reference code covers it.
CREATE OR REPLACE FUNCTION rates_utils.get_rates(p_gwgr_id_list numeric[], p_direction numeric, p_dcheck timestamp,
    p_dial_code_list numeric[], p_rownum_limit numeric, p_show_history numeric, p_changed_only numeric)
RETURNS TABLE (rate_id numeric, gwgr_id numeric, direction numeric, dial_code numeric, currency_code varchar,
    billing_increment numeric, connection_fee numeric, applicable_taxes numeric, charging_type numeric,
    start_date timestamp, end_date timestamp, price1 numeric, price2 numeric, price3 numeric, price4 numeric,
    price5 numeric, timeframes varchar, properties numeric, notes varchar, cscd varchar, gwgr_id_mod10 numeric,
    timeframes_id numeric, created timestamp, updated timestamp, author varchar, updater varchar, change_id numeric,
    checked boolean, editable boolean, filter_flags numeric, code_country varchar, code_area varchar,
    code_type varchar, code varchar)
LANGUAGE sql STABLE AS $$
    WITH r AS (
        SELECT r.*,
               r.start_date <= p_dcheck AND (r.end_date IS NULL OR r.end_date > p_dcheck) AS active,
               r.start_date > p_dcheck AS upcoming
        FROM selnetec.rates r
        WHERE r.gwgr_id = ANY (p_gwgr_id_list) AND r.direction = p_direction
          AND (-1 = ANY (p_dial_code_list) OR r.dial_code = ANY (p_dial_code_list))
    ), v AS (
        SELECT r.*, row_number() OVER (PARTITION BY r.gwgr_id, r.dial_code
                                       ORDER BY r.active DESC, r.upcoming DESC,
                                                CASE WHEN r.upcoming THEN r.start_date END, r.start_date DESC) AS n
        FROM r
    )
    SELECT v.rate_id, v.gwgr_id, v.direction, v.dial_code, v.currency_code, v.billing_increment, v.connection_fee,
           v.applicable_taxes, v.charging_type, v.start_date, v.end_date, v.price1, v.price2, v.price3, v.price4,
           v.price5, tf.timeframes, v.properties, v.notes, v.cscd, mod(v.gwgr_id, 10), v.timeframes_id, v.created,
           v.updated, v.author, v.updater, v.change_id,
           v.n = 1,
           v.end_date IS NULL OR v.end_date > p_dcheck,
           (CASE WHEN v.change_id IS NOT NULL THEN 2 ELSE 0 END
            + CASE WHEN v.active THEN 4 ELSE 0 END
            + CASE WHEN v.upcoming THEN 8 ELSE 0 END
            + CASE WHEN rc.change_type = 'new' THEN 16 ELSE 0 END
            + CASE WHEN v.end_date IS NOT NULL THEN 32 ELSE 0 END
            + CASE WHEN rc.prev_rate_id = v.rate_id THEN 64 ELSE 0 END
            + CASE WHEN v.start_date < date_trunc('day', v.created) THEN 128 ELSE 0 END
            + CASE WHEN c.cod_code IS NULL THEN 256 ELSE 0 END)::numeric,
           c.cod_country, c.cod_region, c.cod_type, c.cod_code::varchar
    FROM v
    LEFT JOIN selnetec.rates_timeframes tf ON tf.timeframes_id = v.timeframes_id
    LEFT JOIN selnetec.rates_changes rc ON rc.change_id = v.change_id
    LEFT JOIN LATERAL (SELECT c.* FROM selnetec.codes c
                       WHERE v.dial_code::text LIKE c.cod_code::text || '%'
                       ORDER BY length(c.cod_code::text) DESC LIMIT 1) c ON true
    WHERE (p_show_history = 1 OR v.end_date IS NULL OR v.end_date > p_dcheck)
      AND (coalesce(p_changed_only, 0) = 0
           OR (v.gwgr_id, v.direction, v.dial_code) IN (SELECT l.gwgr_id, l.direction, l.dial_code
                                                        FROM selnetec.rates_rev_session_log l))
    ORDER BY v.dial_code, v.start_date DESC
    LIMIT p_rownum_limit + 1
$$;
