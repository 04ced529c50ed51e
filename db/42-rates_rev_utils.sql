-- RATES_REV_UTILS: the log of the rates a transaction changes (rates_rev_session_log), which the
-- rate editor reads back after applying its changes, and what is done with those rates at submit.
CREATE SCHEMA IF NOT EXISTS rates_rev_utils;

-- Every insert, update and delete of a rate is logged: the rate as it was and as it is.
CREATE OR REPLACE FUNCTION rates_rev_utils.log_rate()
RETURNS trigger
LANGUAGE plpgsql AS $$
BEGIN
    IF TG_OP IN ('UPDATE', 'DELETE') THEN
        INSERT INTO selnetec.rates_rev_log (rate_id, gwgr_id, direction, dial_code, operation)
        VALUES (OLD.rate_id, OLD.gwgr_id, OLD.direction, OLD.dial_code, TG_OP);
    END IF;
    IF TG_OP IN ('INSERT', 'UPDATE') THEN
        INSERT INTO selnetec.rates_rev_log (rate_id, gwgr_id, direction, dial_code, operation)
        VALUES (NEW.rate_id, NEW.gwgr_id, NEW.direction, NEW.dial_code, TG_OP);
    END IF;
    RETURN NULL;
END
$$;

CREATE OR REPLACE TRIGGER rates_rev_log AFTER INSERT OR UPDATE OR DELETE ON selnetec.rates
FOR EACH ROW EXECUTE FUNCTION rates_rev_utils.log_rate();

-- Empties the log (this transaction's entries and those finished transactions left).
CREATE OR REPLACE FUNCTION rates_rev_utils.flush_session_log()
RETURNS void
LANGUAGE sql AS $$
    DELETE FROM selnetec.rates_rev_log
$$;

-- Each rate this transaction changed that has no change of its own gets an applied change
-- recording it.
CREATE OR REPLACE FUNCTION rates_rev_utils.generate_rate_changes()
RETURNS void
LANGUAGE sql AS $$
    WITH c AS (
        INSERT INTO selnetec.rates_changes (gwgr_id, direction, dial_code, ref_description, currency_code, billing_increment,
            connection_fee, applicable_taxes, charging_type, start_date, end_date, price1, price2, price3, price4,
            price5, timeframes, properties, notes, change_type, change_mode, change_condition, prev_rate_id)
        SELECT r.gwgr_id, r.direction, r.dial_code,
               (SELECT nullif(concat_ws(', ', cd.cod_country, cd.cod_region, cd.cod_type), '') FROM selnetec.codes cd
                WHERE r.dial_code::text LIKE cd.cod_code::text || '%' ORDER BY length(cd.cod_code::text) DESC LIMIT 1),
               r.currency_code, r.billing_increment, r.connection_fee,
               r.applicable_taxes, r.charging_type, r.start_date, r.end_date, r.price1, r.price2, r.price3, r.price4,
               r.price5, tf.timeframes, r.properties, r.notes, 'changed', 0, 4, r.rate_id
        FROM selnetec.rates r
        LEFT JOIN selnetec.rates_timeframes tf ON tf.timeframes_id = r.timeframes_id
        WHERE r.change_id IS NULL AND r.rate_id IN (SELECT l.rate_id FROM selnetec.rates_rev_session_log l)
        RETURNING change_id, prev_rate_id
    )
    UPDATE selnetec.rates r SET change_id = c.change_id FROM c WHERE r.rate_id = c.prev_rate_id
$$;

-- The rates this transaction changed are signed with the user's name, and the log is emptied.
CREATE OR REPLACE FUNCTION rates_rev_utils.submit_modified_rates(p_user varchar)
RETURNS void
LANGUAGE sql AS $$
    UPDATE selnetec.rates r SET updater = p_user, updated = localtimestamp
    WHERE r.rate_id IN (SELECT l.rate_id FROM selnetec.rates_rev_session_log l);
    SELECT rates_rev_utils.flush_session_log();
$$;
