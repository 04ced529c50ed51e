-- RATES_CHANGES_UTILS: changes to the rates of a gateway group - staged (insert_change,
-- update_change, add_implicit_changes, add_merge_changes), checked, applied to the rates
-- (apply_change) or dropped (delete_change) - and the default values changes are filled from.
CREATE SCHEMA IF NOT EXISTS rates_changes_utils;

-- The country of a dial code: that of the longest reference code it starts with.
CREATE OR REPLACE FUNCTION rates_changes_utils.country_of(p_dial_code numeric)
RETURNS varchar
LANGUAGE sql STABLE AS $$
    SELECT c.cod_country FROM selnetec.codes c
    WHERE p_dial_code::text LIKE c.cod_code::text || '%'
    ORDER BY length(c.cod_code::text) DESC LIMIT 1
$$;

-- With 1, changes staged in this transaction take the values they lack from the rate they
-- replace; sent again after every commit and rollback.
CREATE OR REPLACE FUNCTION rates_changes_utils.set_fill_default_values(p_fill_default_values numeric)
RETURNS void
LANGUAGE sql AS $$
    SELECT set_config('rates_changes_utils.fill_default_values', p_fill_default_values::text, true)
$$;

CREATE OR REPLACE FUNCTION rates_changes_utils.set_default_value(p_gwgr_id numeric, p_direction numeric, p_param varchar,
    p_dial_code varchar, p_country varchar, p_value varchar)
RETURNS void
LANGUAGE sql AS $$
    INSERT INTO selnetec.rates_changes_default_values (gwgr_id, direction, param, dial_code, country, value)
    VALUES (p_gwgr_id, p_direction, p_param, coalesce(p_dial_code, '_EMPTY_'), coalesce(p_country, '_EMPTY_'), p_value)
    ON CONFLICT (gwgr_id, direction, param, dial_code, country) DO UPDATE SET value = excluded.value
$$;

-- The value stored for the gateway group, direction and parameter (a dial code and country for an
-- exception, none for the general value); null when none is.
CREATE OR REPLACE FUNCTION rates_changes_utils.get_default_value(p_gwgr_id numeric, p_direction numeric, p_param varchar,
    p_dial_code varchar, p_country varchar)
RETURNS varchar
LANGUAGE sql STABLE AS $$
    SELECT d.value FROM selnetec.rates_changes_default_values d
    WHERE d.gwgr_id = p_gwgr_id AND d.direction = p_direction AND d.param = p_param
      AND d.dial_code = coalesce(p_dial_code, '_EMPTY_') AND d.country = coalesce(p_country, '_EMPTY_')
$$;

CREATE OR REPLACE FUNCTION rates_changes_utils.remove_default_value(p_gwgr_id numeric, p_direction numeric, p_param varchar,
    p_dial_code varchar, p_country varchar)
RETURNS void
LANGUAGE sql AS $$
    DELETE FROM selnetec.rates_changes_default_values d
    WHERE d.gwgr_id = p_gwgr_id AND d.direction = p_direction AND d.param = p_param
      AND d.dial_code = coalesce(p_dial_code, '_EMPTY_') AND d.country = coalesce(p_country, '_EMPTY_')
$$;

-- Checks a change again: its messages (errors 1001-1006, warning 2001) and its condition.
CREATE OR REPLACE FUNCTION rates_changes_utils.check_change(p_change_id numeric)
RETURNS void
LANGUAGE plpgsql AS $$
DECLARE
    c selnetec.rates_changes;
    prev selnetec.rates;
BEGIN
    DELETE FROM selnetec.rates_changes_messages m WHERE m.change_id = p_change_id;
    SELECT * INTO c FROM selnetec.rates_changes rc WHERE rc.change_id = p_change_id;
    SELECT * INTO prev FROM selnetec.rates r WHERE r.rate_id = c.prev_rate_id;
    IF c.dial_code IS NULL OR c.dial_code <= 0 THEN
        INSERT INTO selnetec.rates_changes_messages VALUES (p_change_id, 1001, 'The dial code is not set');
    END IF;
    IF c.start_date IS NULL THEN
        INSERT INTO selnetec.rates_changes_messages VALUES (p_change_id, 1002, 'The start date is not set');
    END IF;
    IF c.change_mode = 1 AND prev.start_date IS DISTINCT FROM c.start_date THEN
        INSERT INTO selnetec.rates_changes_messages VALUES (p_change_id, 1003, 'There is no rate of the code from this start date');
    END IF;
    IF coalesce(c.change_mode, 0) <> 1 AND c.price1 IS NULL AND c.change_type NOT IN ('implicit close', 'close') THEN
        INSERT INTO selnetec.rates_changes_messages VALUES (p_change_id, 1004, 'The price is not set');
    END IF;
    IF least(c.price1, c.price2, c.price3, c.price4, c.price5) < 0 THEN
        INSERT INTO selnetec.rates_changes_messages VALUES (p_change_id, 1005, 'The price is negative');
    END IF;
    IF c.change_type = 'close' AND c.prev_rate_id IS NULL THEN
        INSERT INTO selnetec.rates_changes_messages VALUES (p_change_id, 1006, 'There is no rate of the code to close');
    END IF;
    IF coalesce(c.change_mode, 0) <> 1 AND c.start_date < date_trunc('day', localtimestamp)
       AND prev.start_date IS DISTINCT FROM c.start_date THEN
        INSERT INTO selnetec.rates_changes_messages VALUES (p_change_id, 2001, 'The start date is in the past');
    END IF;
    UPDATE selnetec.rates_changes rc SET change_condition =
        CASE WHEN EXISTS (SELECT 1 FROM selnetec.rates_changes_messages m WHERE m.change_id = p_change_id AND m.result_code < 2000) THEN 1
             WHEN EXISTS (SELECT 1 FROM selnetec.rates_changes_messages m WHERE m.change_id = p_change_id) THEN 2
             ELSE 3 END
    WHERE rc.change_id = p_change_id;
END
$$;

-- Stages a change of a dial code: from p_start_date it has these values (p_change_mode 0), or
-- the rate starting then goes (1). The change replaces the code's rate starting that day, else
-- the one in force then; its type says how the first price moves (same, increase, decrease) or
-- that other values change (changed), prefixed with what the source called it (new/, close/)
-- where the code already has a rate. A change the source calls close ends the rate in force on
-- its end date, else where it begins; the rate keeps its values. p_aux1 is its notes.
CREATE OR REPLACE FUNCTION rates_changes_utils.insert_change(p_gwgr_id numeric, p_direction numeric,
    p_dial_code numeric, p_currency_code varchar, p_billing_increment numeric, p_connection_fee numeric,
    p_applicable_taxes numeric, p_charging_type numeric, p_start_date timestamp, p_end_date timestamp,
    p_price1 numeric, p_price2 numeric, p_price3 numeric, p_price4 numeric, p_price5 numeric, p_timeframes varchar,
    p_properties numeric, p_change_mode numeric, p_source_timeframes varchar, p_source_change_type varchar,
    p_source_start_date timestamp, p_source_end_date timestamp, p_source_cs_description varchar,
    p_source_cscd_country varchar, p_source_cscd_area varchar, p_source_cscd_type varchar,
    p_source_billing_increment varchar, p_source_currency_code varchar, p_aux1 varchar, p_aux2 varchar,
    p_aux3 varchar, p_aux4 varchar, p_aux5 varchar, p_aux6 varchar, p_aux7 varchar, p_aux8 varchar,
    p_aux9 varchar, p_aux10 varchar, OUT p_change_id numeric)
LANGUAGE plpgsql AS $$
DECLARE
    prev selnetec.rates;
    prev_timeframes varchar;
    ref selnetec.codes;
    fill boolean := coalesce(current_setting('rates_changes_utils.fill_default_values', true), '0') = '1';
    v_source varchar := lower(btrim(p_source_change_type));
    v_move varchar;
    v_type varchar;
BEGIN
    SELECT * INTO prev FROM selnetec.rates r
    WHERE r.gwgr_id = p_gwgr_id AND r.direction = p_direction AND r.dial_code = p_dial_code
      AND r.start_date <= p_start_date AND (r.end_date IS NULL OR r.end_date > p_start_date OR r.start_date = p_start_date)
    ORDER BY r.start_date DESC LIMIT 1;
    SELECT tf.timeframes INTO prev_timeframes FROM selnetec.rates_timeframes tf WHERE tf.timeframes_id = prev.timeframes_id;
    SELECT * INTO ref FROM selnetec.codes c
    WHERE p_dial_code::text LIKE c.cod_code::text || '%' ORDER BY length(c.cod_code::text) DESC LIMIT 1;
    v_move := CASE WHEN prev.rate_id IS NULL THEN 'new'
                   WHEN p_price1 > prev.price1 THEN 'increase'
                   WHEN p_price1 < prev.price1 THEN 'decrease'
                   WHEN (coalesce(p_currency_code, prev.currency_code), coalesce(p_billing_increment, prev.billing_increment),
                         coalesce(p_price2, prev.price2), coalesce(p_price3, prev.price3), coalesce(p_price4, prev.price4),
                         coalesce(p_price5, prev.price5), coalesce(p_timeframes, prev_timeframes))
                        IS DISTINCT FROM (prev.currency_code, prev.billing_increment, prev.price2, prev.price3,
                                          prev.price4, prev.price5, prev_timeframes) THEN 'changed'
                   ELSE 'same' END;
    IF v_source = 'close' AND prev.rate_id IS NOT NULL THEN
        v_type := CASE WHEN p_price1 IS NULL THEN 'close' ELSE 'close/' || v_move END;
        p_end_date := coalesce(p_end_date, p_start_date);
        p_start_date := prev.start_date;
        p_currency_code := prev.currency_code;
        p_billing_increment := prev.billing_increment;
        p_connection_fee := prev.connection_fee;
        p_applicable_taxes := prev.applicable_taxes;
        p_charging_type := prev.charging_type;
        p_price1 := prev.price1;
        p_price2 := prev.price2;
        p_price3 := prev.price3;
        p_price4 := prev.price4;
        p_price5 := prev.price5;
        p_timeframes := prev_timeframes;
        p_properties := prev.properties;
        p_aux1 := coalesce(p_aux1, prev.notes);
    ELSE
        v_type := CASE WHEN p_change_mode = 1 THEN 'delete'
                       WHEN v_source = 'close' THEN 'close'
                       WHEN v_source = 'new' AND v_move <> 'new' THEN 'new/' || v_move
                       ELSE v_move END;
    END IF;

    INSERT INTO selnetec.rates_changes (gwgr_id, direction, dial_code, ref_description, currency_code,
        billing_increment, connection_fee, applicable_taxes, charging_type, start_date, end_date, price1, price2,
        price3, price4, price5, timeframes, properties, notes, change_type, change_mode, prev_rate_id,
        prev_dial_code, prev_currency_code, prev_billing_increment, prev_connection_fee, prev_applicable_taxes,
        prev_charging_type, prev_start_date, prev_end_date, prev_price1, prev_price2, prev_price3, prev_price4,
        prev_price5, prev_timeframes, prev_properties, prev_notes, source_timeframes, source_change_type,
        source_start_date, source_end_date, source_cs_description, source_cscd_country, source_cscd_area,
        source_cscd_type, source_billing_increment, source_currency_code, aux1, aux2, aux3, aux4, aux5, aux6,
        aux7, aux8, aux9, aux10)
    VALUES (p_gwgr_id, p_direction, p_dial_code, nullif(concat_ws(', ', ref.cod_country, ref.cod_region, ref.cod_type), ''),
        coalesce(p_currency_code, CASE WHEN fill THEN prev.currency_code END),
        coalesce(p_billing_increment, CASE WHEN fill THEN prev.billing_increment END),
        coalesce(p_connection_fee, CASE WHEN fill THEN prev.connection_fee END),
        coalesce(p_applicable_taxes, CASE WHEN fill THEN prev.applicable_taxes END),
        coalesce(p_charging_type, CASE WHEN fill THEN prev.charging_type END),
        p_start_date, p_end_date, p_price1, p_price2, p_price3, p_price4, p_price5,
        coalesce(p_timeframes, CASE WHEN fill THEN prev_timeframes END), p_properties, p_aux1, v_type, p_change_mode, prev.rate_id, prev.dial_code, prev.currency_code, prev.billing_increment,
        prev.connection_fee, prev.applicable_taxes, prev.charging_type, prev.start_date, prev.end_date,
        prev.price1, prev.price2, prev.price3, prev.price4, prev.price5, prev_timeframes, prev.properties,
        prev.notes, p_source_timeframes, p_source_change_type, p_source_start_date, p_source_end_date,
        p_source_cs_description, p_source_cscd_country, p_source_cscd_area, p_source_cscd_type,
        p_source_billing_increment, p_source_currency_code, p_aux1, p_aux2, p_aux3, p_aux4, p_aux5, p_aux6,
        p_aux7, p_aux8, p_aux9, p_aux10)
    RETURNING change_id INTO p_change_id;
    PERFORM rates_changes_utils.check_change(p_change_id);
END
$$;

-- Gives a staged change new values (the code's description from p_code_*, when given) and
-- checks it again.
CREATE OR REPLACE FUNCTION rates_changes_utils.update_change(p_change_id numeric, p_gwgr_id numeric,
    p_direction numeric, p_dial_code numeric, p_currency_code varchar, p_billing_increment numeric,
    p_connection_fee numeric, p_applicable_taxes numeric, p_charging_type numeric, p_start_date timestamp,
    p_end_date timestamp, p_price1 numeric, p_price2 numeric, p_price3 numeric, p_price4 numeric,
    p_price5 numeric, p_timeframes varchar, p_properties numeric, p_change_mode numeric, p_code_country varchar,
    p_code_area varchar, p_code_type varchar, p_aux1 varchar, p_aux2 varchar, p_aux3 varchar, p_aux4 varchar,
    p_aux5 varchar, p_aux6 varchar, p_aux7 varchar, p_aux8 varchar, p_aux9 varchar, p_aux10 varchar)
RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE selnetec.rates_changes rc SET gwgr_id = p_gwgr_id, direction = p_direction, dial_code = p_dial_code,
        currency_code = p_currency_code, billing_increment = p_billing_increment, connection_fee = p_connection_fee,
        applicable_taxes = p_applicable_taxes, charging_type = p_charging_type, start_date = p_start_date,
        end_date = p_end_date, price1 = p_price1, price2 = p_price2, price3 = p_price3, price4 = p_price4,
        price5 = p_price5, timeframes = p_timeframes, properties = p_properties, change_mode = p_change_mode,
        ref_description = coalesce(nullif(concat_ws(', ', p_code_country, p_code_area, p_code_type), ''), rc.ref_description),
        notes = p_aux1, aux1 = p_aux1, aux2 = p_aux2, aux3 = p_aux3, aux4 = p_aux4, aux5 = p_aux5, aux6 = p_aux6,
        aux7 = p_aux7, aux8 = p_aux8, aux9 = p_aux9, aux10 = p_aux10
    WHERE rc.change_id = p_change_id;
    PERFORM rates_changes_utils.check_change(p_change_id);
END
$$;

CREATE OR REPLACE FUNCTION rates_changes_utils.delete_change(p_change_id numeric)
RETURNS void
LANGUAGE sql AS $$
    DELETE FROM selnetec.rates_changes rc WHERE rc.change_id = p_change_id
$$;

-- Applies a change checked without errors to the rates. Taking a rate away lets the one before
-- it, closed where it began, run on to where it ended. A change starting the day the rate it
-- replaces starts corrects that rate; any other closes it where the change begins and adds the
-- new rate, which ends where the next one already there begins unless it has an end of its own.
CREATE OR REPLACE FUNCTION rates_changes_utils.apply_change(p_change_id numeric)
RETURNS void
LANGUAGE plpgsql AS $$
DECLARE
    c selnetec.rates_changes;
    prev selnetec.rates;
    v_timeframes_id numeric;
    v_next_start timestamp;
BEGIN
    SELECT * INTO c FROM selnetec.rates_changes rc WHERE rc.change_id = p_change_id;
    IF c.change_id IS NULL OR c.change_condition NOT IN (2, 3) THEN
        RETURN;
    END IF;
    SELECT * INTO prev FROM selnetec.rates r WHERE r.rate_id = c.prev_rate_id;
    IF c.timeframes IS NOT NULL THEN
        INSERT INTO selnetec.rates_timeframes (timeframes) VALUES (c.timeframes) ON CONFLICT (timeframes) DO NOTHING;
        SELECT tf.timeframes_id INTO v_timeframes_id FROM selnetec.rates_timeframes tf WHERE tf.timeframes = c.timeframes;
    END IF;
    IF c.change_mode = 1 THEN
        DELETE FROM selnetec.rates r WHERE r.rate_id = prev.rate_id;
        UPDATE selnetec.rates r SET end_date = prev.end_date, updated = localtimestamp, updater = current_user
        WHERE r.gwgr_id = prev.gwgr_id AND r.direction = prev.direction AND r.dial_code = prev.dial_code
          AND r.end_date = prev.start_date;
    ELSIF prev.start_date = c.start_date THEN
        UPDATE selnetec.rates r SET currency_code = c.currency_code, billing_increment = c.billing_increment,
            connection_fee = c.connection_fee, applicable_taxes = c.applicable_taxes, charging_type = c.charging_type,
            end_date = c.end_date, price1 = c.price1, price2 = c.price2, price3 = c.price3, price4 = c.price4,
            price5 = c.price5, timeframes_id = v_timeframes_id, properties = c.properties, notes = c.notes,
            change_id = c.change_id, updated = localtimestamp, updater = current_user
        WHERE r.rate_id = prev.rate_id;
    ELSE
        UPDATE selnetec.rates r SET end_date = c.start_date, updated = localtimestamp, updater = current_user
        WHERE r.rate_id = prev.rate_id;
        SELECT min(r.start_date) INTO v_next_start FROM selnetec.rates r
        WHERE r.gwgr_id = c.gwgr_id AND r.direction = c.direction AND r.dial_code = c.dial_code
          AND r.start_date > c.start_date;
        INSERT INTO selnetec.rates (gwgr_id, direction, dial_code, currency_code, billing_increment, connection_fee,
            applicable_taxes, charging_type, start_date, end_date, price1, price2, price3, price4, price5,
            timeframes_id, properties, notes, change_id)
        VALUES (c.gwgr_id, c.direction, c.dial_code, c.currency_code, c.billing_increment, c.connection_fee,
            c.applicable_taxes, c.charging_type, c.start_date, coalesce(c.end_date, v_next_start), c.price1,
            c.price2, c.price3, c.price4, c.price5, v_timeframes_id, c.properties, c.notes, c.change_id);
    END IF;
    UPDATE selnetec.rates_changes rc SET change_condition = 4 WHERE rc.change_id = p_change_id;
END
$$;

-- Stages the closing, on p_date, of every rate of the gateway group in force then whose code is
-- not among p_kept - with p_countries, only in those countries ('implicit close').
CREATE OR REPLACE FUNCTION rates_changes_utils.add_close_changes(p_gwgr_id numeric, p_direction numeric,
    p_date timestamp, p_kept numeric[], p_countries varchar[])
RETURNS SETOF numeric
LANGUAGE sql AS $$
    INSERT INTO selnetec.rates_changes (gwgr_id, direction, dial_code, ref_description, currency_code, billing_increment,
        connection_fee, applicable_taxes, charging_type, start_date, end_date, price1, price2, price3, price4,
        price5, timeframes, properties, notes, change_type, change_mode, change_condition, prev_rate_id)
    SELECT r.gwgr_id, r.direction, r.dial_code,
           (SELECT nullif(concat_ws(', ', c.cod_country, c.cod_region, c.cod_type), '') FROM selnetec.codes c
            WHERE r.dial_code::text LIKE c.cod_code::text || '%' ORDER BY length(c.cod_code::text) DESC LIMIT 1),
           r.currency_code, r.billing_increment, r.connection_fee,
           r.applicable_taxes, r.charging_type, r.start_date, p_date, r.price1, r.price2, r.price3, r.price4,
           r.price5, tf.timeframes, r.properties, r.notes, 'implicit close', 0, 3, r.rate_id
    FROM selnetec.rates r
    LEFT JOIN selnetec.rates_timeframes tf ON tf.timeframes_id = r.timeframes_id
    WHERE r.gwgr_id = p_gwgr_id AND r.direction = p_direction
      AND r.start_date <= p_date AND (r.end_date IS NULL OR r.end_date > p_date)
      AND r.dial_code <> ALL (p_kept)
      AND (p_countries IS NULL OR rates_changes_utils.country_of(r.dial_code) = ANY (p_countries))
    RETURNING change_id
$$;

-- For an import of a full list (merge mode 1) or of whole countries (2): the codes of the
-- gateway group the staged changes leave out are closed on the import's auto close date (the
-- default value end_date_auto_close), else where the changes begin.
CREATE OR REPLACE FUNCTION rates_changes_utils.add_implicit_changes(p_merge_mode numeric, p_gwgr_id numeric,
    p_direction numeric)
RETURNS void
LANGUAGE plpgsql AS $$
DECLARE
    v_date timestamp;
BEGIN
    SELECT min(rc.start_date) INTO v_date FROM selnetec.rates_changes rc
    WHERE rc.gwgr_id = p_gwgr_id AND rc.direction = p_direction AND rc.change_condition <> 4
      AND rc.change_type <> 'implicit close' AND rc.change_type NOT LIKE 'close%';
    IF p_merge_mode NOT IN (1, 2) OR v_date IS NULL THEN
        RETURN;
    END IF;
    BEGIN
        v_date := coalesce(rates_changes_utils.get_default_value(p_gwgr_id, p_direction, 'end_date_auto_close', NULL, NULL)::timestamp, v_date);
    EXCEPTION WHEN invalid_datetime_format OR datetime_field_overflow THEN
    END;
    PERFORM rates_changes_utils.add_close_changes(p_gwgr_id, p_direction, v_date,
        ARRAY(SELECT rc.dial_code FROM selnetec.rates_changes rc
              WHERE rc.gwgr_id = p_gwgr_id AND rc.direction = p_direction AND rc.change_condition <> 4),
        CASE WHEN p_merge_mode = 2 THEN
            ARRAY(SELECT DISTINCT rates_changes_utils.country_of(rc.dial_code) FROM selnetec.rates_changes rc
                  WHERE rc.gwgr_id = p_gwgr_id AND rc.direction = p_direction AND rc.change_condition <> 4) END);
END
$$;

-- Merges into a gateway group's rates those of another gateway group (or direction) in force on
-- p_dcheck: each source rate the target's rate then differs from becomes a change of the target
-- from p_dcheck. Merging by country (merge mode 2) also closes the target's codes in the
-- source's countries that the source lacks. With p_auto_merge 1 the changes are applied at once.
-- The merge is recorded in rates_merge.
CREATE OR REPLACE FUNCTION rates_changes_utils.add_merge_changes(p_gwgr_id numeric, p_direction numeric,
    p_source_gwgr_id numeric, p_source_direction numeric, p_dcheck timestamp, p_merge_mode numeric,
    p_auto_merge numeric)
RETURNS void
LANGUAGE plpgsql AS $$
DECLARE
    s record;
    v_changes numeric[] := '{}';
BEGIN
    INSERT INTO selnetec.rates_merge (gwgr_id, direction, source_gwgr_id, source_direction, merge_mode, auto_merge, dcheck)
    VALUES (p_gwgr_id, p_direction, p_source_gwgr_id, p_source_direction, p_merge_mode, p_auto_merge, p_dcheck);
    FOR s IN
        SELECT r.*, tf.timeframes FROM selnetec.rates r
        LEFT JOIN selnetec.rates_timeframes tf ON tf.timeframes_id = r.timeframes_id
        WHERE r.gwgr_id = p_source_gwgr_id AND r.direction = p_source_direction
          AND r.start_date <= p_dcheck AND (r.end_date IS NULL OR r.end_date > p_dcheck)
          AND NOT EXISTS (SELECT 1 FROM selnetec.rates t
                          WHERE t.gwgr_id = p_gwgr_id AND t.direction = p_direction AND t.dial_code = r.dial_code
                            AND t.start_date <= p_dcheck AND (t.end_date IS NULL OR t.end_date > p_dcheck)
                            AND (t.currency_code, t.billing_increment, t.price1, t.price2, t.price3, t.price4, t.price5,
                                 t.timeframes_id) IS NOT DISTINCT FROM
                                (r.currency_code, r.billing_increment, r.price1, r.price2, r.price3, r.price4, r.price5,
                                 r.timeframes_id))
    LOOP
        v_changes := v_changes || rates_changes_utils.insert_change(p_gwgr_id, p_direction, s.dial_code,
            s.currency_code, s.billing_increment, s.connection_fee, s.applicable_taxes, s.charging_type, p_dcheck,
            NULL, s.price1, s.price2, s.price3, s.price4, s.price5, s.timeframes, s.properties, 0,
            NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL,
            s.notes, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL);
    END LOOP;
    IF p_merge_mode = 2 THEN
        v_changes := v_changes || ARRAY(SELECT rates_changes_utils.add_close_changes(p_gwgr_id, p_direction, p_dcheck,
            ARRAY(SELECT r.dial_code FROM selnetec.rates r
                  WHERE r.gwgr_id = p_source_gwgr_id AND r.direction = p_source_direction
                    AND r.start_date <= p_dcheck AND (r.end_date IS NULL OR r.end_date > p_dcheck)),
            ARRAY(SELECT DISTINCT rates_changes_utils.country_of(r.dial_code) FROM selnetec.rates r
                  WHERE r.gwgr_id = p_source_gwgr_id AND r.direction = p_source_direction
                    AND r.start_date <= p_dcheck AND (r.end_date IS NULL OR r.end_date > p_dcheck))));
    END IF;
    IF p_auto_merge = 1 THEN
        PERFORM rates_changes_utils.apply_change(x) FROM unnest(v_changes) x;
    END IF;
END
$$;
